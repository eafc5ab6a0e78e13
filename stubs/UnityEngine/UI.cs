// Stand-in for the Unity engine's UI: the parts hold what they show, and a button's onClick is
// wired by the scene.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }

    public class RawImage : Behaviour
    {
        public Texture texture;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public Action onClick;

        /// <summary>A click does nothing while the button is not interactable.</summary>
        public void Press()
        {
            if (interactable && onClick != null) onClick();
        }
    }
}
