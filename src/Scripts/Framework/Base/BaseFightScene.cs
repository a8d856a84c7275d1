/*
 * Abstract BaseScene subclass for fight scenes, adding no members of its own.
 */
using UnityEngine;

namespace FrameBase
{
    public abstract class BaseFightScene : BaseScene
    {
        protected BaseFightScene() { }
    }
}
