/*
 * Empty class: only a parameterless constructor, with no fields or behavior.
 */
using UnityEngine;

namespace FrameBase
{
    public class ResourceData
    {
        public ResourceData()
        {

        }
    }
}
