using UnityEngine;

public class ChangeMaterial : MonoBehaviour
{
    public Material[] materials;
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Renderer>().material = materials[0];
    }

    private void OnMouseOver()
    {
        // The tag must end in a word that matches a material name, for example "... Labyrinth
        // Red".
        if (tag.Contains("Labyrinth"))
        {
            string tmp = tag;
            string[] words = tmp.Split(' ');
            tmp = words[words.Length - 1];

            GetComponent<Renderer>().material = GetMaterialByName(tmp);
            return;  
        }
        
    }

    private void OnMouseExit()
    {
        if (tag.Contains("Labyrinth"))
        {
            GetComponent<Renderer>().material = materials[0];
            return;
        }
    }

    /// <summary>
    /// Finds the correct material in the hovering area
    /// </summary>
    /// <param> string color <param>
    /// <returns> base material if no suitable is found, otherwise returns the correct one material <returns>
    private Material GetMaterialByName(string name)
    {
        foreach ( Material m in materials)
        {
            if (m.name.Equals(name))
            {
                return m;
            }
        }
        // Falls back to the base material, the same one shown when the pointer is not hovering.
        return materials[0];
    }

}
