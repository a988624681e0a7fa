/*
 * Unity asset holding an icon, a title, a loadedLayout flag and sections of heading, text, link
 * text and URL.
 */
using UnityEngine;

public class Readme : ScriptableObject
{
    public Texture2D icon = null;
    public string title;
    public Section[] sections = null;
    public bool loadedLayout = false;

    [System.Serializable]
    public class Section
    {
        public string heading;
        public string text;
        public string linkText;
        public string url;
    }

}
