using UnityEngine;

public class MatrixInit : MonoBehaviour
{
    public Texture[] pictures;
    public EquationTable table;

    public GameObject[] firstRow;
    public GameObject[] firstColumn;

    //Rows and columns of the inner matrix
    public GameObject[] row0;
    public GameObject[] row1;
    public GameObject[] row2;
    public GameObject[] row3;

    public GameObject[] row4;
    public GameObject[] row5;
    public GameObject[] row6;
    public GameObject[] row7;
    private void Start()
    {
        //Sets the bare minimum, that is the first row and column 
        for(int i=0; i<8; i++)
        {
            firstRow[i].GetComponent<Renderer>().material.mainTexture = pictures[i];
        }

        // firstColumn repeats pictures 0-3 then 4-7 twice; for example, index 12 gets picture 4.
        for(int i = 0; i<4; i++)
        {
            firstColumn[i].GetComponent<Renderer>().material.mainTexture = pictures[i];
        }

        for(int i=8; i<12; i++)
        {
            firstColumn[i].GetComponent<Renderer>().material.mainTexture = pictures[i-4];
        }

        for(int i=8; i<16; i++)
        {
            firstRow[i].GetComponent<Renderer>().material.mainTexture = pictures[i-8];
        }

        //Sets the remaining indexes of the first column
        for(int i=4; i<8; i++)
        {
            firstColumn[i].GetComponent<Renderer>().material.mainTexture = pictures[i-4];
        }

        for(int i=12; i<16; i++)
        {
            firstColumn[i].GetComponent<Renderer>().material.mainTexture = pictures[i-8];
        }

        //Sets the rest based on the equation table
        for (int i = 0; i < 8; ++i)
        {
            //Just need all the rows in the equation table at index i
            row0[i].GetComponent<Renderer>().material.mainTexture = pictures[table.equations[0][i]];
            row1[i].GetComponent<Renderer>().material.mainTexture = pictures[table.equations[1][i]];
            row2[i].GetComponent<Renderer>().material.mainTexture = pictures[table.equations[2][i]];
            row3[i].GetComponent<Renderer>().material.mainTexture = pictures[table.equations[3][i]];
            row4[i].GetComponent<Renderer>().material.mainTexture = pictures[table.equations[4][i]];
            row5[i].GetComponent<Renderer>().material.mainTexture = pictures[table.equations[5][i]];
            row6[i].GetComponent<Renderer>().material.mainTexture = pictures[table.equations[6][i]];
            row7[i].GetComponent<Renderer>().material.mainTexture = pictures[table.equations[7][i]];
        }
    }
}
