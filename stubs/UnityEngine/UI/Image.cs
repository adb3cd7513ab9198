// Stand-in for the Unity engine, not the engine's code: the UI image whose fill src/ sets.
using System;

namespace UnityEngine.UI
{
    /// <summary>
    /// fillAmount stays in 0..1.
    /// </summary>
    public class Image : Behaviour
    {
        float fill;

        public float fillAmount
        {
            get => fill;
            set => fill = Math.Clamp(value, 0f, 1f);
        }
    }
}
