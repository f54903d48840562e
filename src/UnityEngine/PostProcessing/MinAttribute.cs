using UnityEngine;

namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// Attribute used to define a minimum value in the editor for a given float.
    /// </summary>
    public sealed class MinAttribute : PropertyAttribute
    {
        /// <summary>
        /// Only stores the bound; clamping is left to whatever reads min.
        /// </summary>
        readonly public float min;

        public MinAttribute(float min)
        {
            this.min = min;
        }
    }
}
