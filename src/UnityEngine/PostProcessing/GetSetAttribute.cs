using UnityEngine;

namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// This attribute can be used if you don't want the field to be serialized but instead
    /// use a getter and setter.
    /// </summary>
    public sealed class GetSetAttribute : PropertyAttribute
    {
        /// <summary>
        /// Read-only once constructed; dirty is the only mutable member and starts false.
        /// </summary>
        readonly public string name;
        public bool dirty;

        public GetSetAttribute(string name)
        {
            this.name = name;
        }
    }
}
