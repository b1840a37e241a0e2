// Stand-in for the Unity engine (not rebuilt): assets as plain objects, the UI components, the
// field attributes and the editor's menu attribute.
using System;

namespace UnityEngine
{
    public class Font : Object
    {
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Sprite : Object
    {
        public Texture2D texture;
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class SerializeField : Attribute
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
        public Font font;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }

    public class RawImage : MonoBehaviour
    {
        public Texture texture;
    }
}

namespace UnityEditor
{
    public class MenuItem : Attribute
    {
        public MenuItem(string itemName)
        {
        }
    }
}
