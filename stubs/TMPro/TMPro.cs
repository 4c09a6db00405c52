// Working replacement of TextMesh Pro (written from the callers in src/): texts that hold their text, colour, size and settings, with a plain layout (one quad per visible character) in textInfo for the vertex effects; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace TMPro
{
    public enum TextAlignmentOptions
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight
    }

    [Flags]
    public enum TMP_VertexDataUpdateFlags
    {
        None = 0,
        Vertices = 1,
        Uv0 = 2,
        Colors32 = 16,
        All = 255
    }

    public struct TMP_CharacterInfo
    {
        public char character;
        public bool isVisible;
        public int materialReferenceIndex;
        public int vertexIndex;
        public Vector3 bottomLeft;
        public Vector3 topRight;
    }

    public struct TMP_LineInfo
    {
        public int firstCharacterIndex;
        public int lastCharacterIndex;
    }

    public struct TMP_MeshInfo
    {
        public Mesh mesh;
        public Vector3[] vertices;
        public Color32[] colors32;
    }

    public class TMP_TextInfo
    {
        public int characterCount;
        public int lineCount;
        public TMP_CharacterInfo[] characterInfo = new TMP_CharacterInfo[0];
        public TMP_LineInfo[] lineInfo = new TMP_LineInfo[0];
        public TMP_MeshInfo[] meshInfo = new TMP_MeshInfo[0];
    }

    public abstract class TMP_Text : MaskableGraphic
    {
        static readonly Regex s_Tags = new Regex("<[^>]*>");

        [SerializeField]
        string m_text = "";
        [SerializeField]
        float m_fontSize = 36f;
        [SerializeField]
        float m_fontSizeMax = 72f;
        [SerializeField]
        bool m_enableWordWrapping = true;
        [SerializeField]
        bool m_isRightToLeft;
        [SerializeField]
        TextAlignmentOptions m_textAlignment = TextAlignmentOptions.TopLeft;
        [SerializeField]
        Color32 m_outlineColor = new Color32(0, 0, 0, 255);
        [SerializeField]
        float m_outlineWidth;
        TMP_TextInfo m_TextInfo;

        // A change raises TMPro_EventManager.TEXT_CHANGED_EVENT.
        public virtual string text
        {
            get => m_text;
            set
            {
                if (m_text == (value ?? ""))
                    return;
                m_text = value ?? "";
                m_TextInfo = null;
                // The event is raised at once in the setter; TextMesh Pro raises it when it
                // regenerates the text mesh.
                TMPro_EventManager.TEXT_CHANGED_EVENT.Call(this);
            }
        }

        public float alpha
        {
            get => color.a;
            set => color = new Color(color.r, color.g, color.b, value);
        }

        public float fontSize
        {
            get => m_fontSize;
            set
            {
                m_fontSize = value;
                m_TextInfo = null;
            }
        }

        public float fontSizeMax { get => m_fontSizeMax; set => m_fontSizeMax = value; }
        public bool enableWordWrapping { get => m_enableWordWrapping; set => m_enableWordWrapping = value; }
        public bool isRightToLeftText { get => m_isRightToLeft; set => m_isRightToLeft = value; }
        public TextAlignmentOptions alignment { get => m_textAlignment; set => m_textAlignment = value; }
        public Color32 outlineColor { get => m_outlineColor; set => m_outlineColor = value; }
        public float outlineWidth { get => m_outlineWidth; set => m_outlineWidth = value; }

        // The characters of the text without its rich-text tags; a visible one has a quad of
        // fontSize height and half as wide, in rows of fontSize down from the top left.
        public TMP_TextInfo textInfo => m_TextInfo ?? (m_TextInfo = Layout());

        public void ForceMeshUpdate() => m_TextInfo = Layout();

        // Nothing is drawn: the vertex data stays in textInfo.
        public void UpdateVertexData(TMP_VertexDataUpdateFlags flags)
        {
        }

        /// <summary>
        /// Empty: TextMesh Pro uploads the given mesh to the text's renderer here, but this does
        /// nothing.
        /// </summary>
        public void UpdateGeometry(Mesh mesh, int index)
        {
        }

        /// <summary>
        /// Alignment, word wrapping, right-to-left and fontSizeMax play no part in this layout, and
        /// every character gets the same box; TextMesh Pro places characters by the font's glyph
        /// metrics inside the text's rect.
        /// </summary>
        TMP_TextInfo Layout()
        {
            string plain = s_Tags.Replace(m_text, "");
            var chars = new TMP_CharacterInfo[plain.Length];
            var lines = new List<TMP_LineInfo> { new TMP_LineInfo() };
            var vertices = new List<Vector3>();
            float x = 0f, width = m_fontSize / 2f;
            for (int i = 0; i < plain.Length; i++)
            {
                float top = -m_fontSize * (lines.Count - 1);
                chars[i] = new TMP_CharacterInfo
                {
                    character = plain[i],
                    isVisible = !char.IsWhiteSpace(plain[i]),
                    vertexIndex = vertices.Count,
                    bottomLeft = new Vector3(x, top - m_fontSize, 0f),
                    topRight = new Vector3(x + width, top, 0f)
                };
                if (chars[i].isVisible)
                    vertices.AddRange(new[]
                    {
                        chars[i].bottomLeft, new Vector3(x, top, 0f), chars[i].topRight, new Vector3(x + width, top - m_fontSize, 0f)
                    });
                x += width;
                lines[lines.Count - 1] = new TMP_LineInfo { firstCharacterIndex = lines[lines.Count - 1].firstCharacterIndex, lastCharacterIndex = i };
                if (plain[i] == '\n' && i + 1 < plain.Length)
                {
                    lines.Add(new TMP_LineInfo { firstCharacterIndex = i + 1, lastCharacterIndex = i + 1 });
                    x = 0f;
                }
            }
            var colors = new Color32[vertices.Count];
            for (int i = 0; i < colors.Length; i++)
                colors[i] = color;
            var mesh = new Mesh { vertices = vertices.ToArray() };
            return new TMP_TextInfo
            {
                characterCount = plain.Length,
                lineCount = plain.Length > 0 ? lines.Count : 0,
                characterInfo = chars,
                lineInfo = plain.Length > 0 ? lines.ToArray() : new TMP_LineInfo[0],
                meshInfo = new[] { new TMP_MeshInfo { mesh = mesh, vertices = vertices.ToArray(), colors32 = colors } }
            };
        }
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }

    public class TextMeshPro : TMP_Text
    {
    }

    public static class TMP_TextUtilities
    {
        // The index of the <link> under position, -1 for none: the point is taken in the plain
        // layout of textInfo, placed at the text's position (the camera is not needed for that).
        public static int FindIntersectingLink(TMP_Text text, Vector3 position, Camera camera)
        {
            Vector3 local = position - text.transform.position;
            TMP_CharacterInfo[] chars = text.textInfo.characterInfo;
            int links = -1, start = -1, removed = 0;
            foreach (Match tag in Regex.Matches(text.text ?? "", "<[^>]*>"))
            {
                int plainIndex = tag.Index - removed;
                removed += tag.Length;
                if (tag.Value.StartsWith("<link"))
                {
                    links++;
                    start = plainIndex;
                }
                else if (tag.Value == "</link>" && start >= 0)
                {
                    for (int i = start; i < plainIndex && i < chars.Length; i++)
                        if (local.x >= chars[i].bottomLeft.x && local.x <= chars[i].topRight.x && local.y >= chars[i].bottomLeft.y && local.y <= chars[i].topRight.y)
                            return links;
                    start = -1;
                }
            }
            return -1;
        }
    }

    public class FastAction<A>
    {
        readonly List<Action<A>> m_Actions = new List<Action<A>>();

        public void Add(Action<A> rhs)
        {
            if (!m_Actions.Contains(rhs))
                m_Actions.Add(rhs);
        }

        public void Remove(Action<A> rhs) => m_Actions.Remove(rhs);

        public void Call(A param)
        {
            foreach (Action<A> action in m_Actions.ToArray())
                action(param);
        }
    }

    public static class TMPro_EventManager
    {
        public static readonly FastAction<Object> TEXT_CHANGED_EVENT = new FastAction<Object>();
    }
}
