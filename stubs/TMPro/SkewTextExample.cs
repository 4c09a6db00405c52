// Working replacement of TextMesh Pro's SkewTextExample (written from the callers in src/): bends the characters of its text along a curve and shears them.
using UnityEngine;

namespace TMPro.Examples
{
    public class SkewTextExample : MonoBehaviour
    {
        public AnimationCurve VertexCurve;
        public float CurveScale = 1f;
        public float ShearAmount = 1f;

        // Each visible character rises by VertexCurve at its place along the text (0 to 1) times
        // CurveScale, and its top leans right by ShearAmount times its height.
        public void CurveText()
        {
            var text = GetComponent<TMP_Text>();
            if (text == null)
                return;
            text.ForceMeshUpdate();
            TMP_TextInfo textInfo = text.textInfo;
            if (textInfo.characterCount == 0)
                return;
            float minX = textInfo.characterInfo[0].bottomLeft.x;
            float maxX = textInfo.characterInfo[textInfo.characterCount - 1].topRight.x;
            for (int i = 0; i < textInfo.characterCount; i++)
            {
                TMP_CharacterInfo c = textInfo.characterInfo[i];
                if (!c.isVisible)
                    continue;
                Vector3[] vertices = textInfo.meshInfo[c.materialReferenceIndex].vertices;
                float place = maxX > minX ? ((c.bottomLeft.x + c.topRight.x) / 2f - minX) / (maxX - minX) : 0f;
                float rise = VertexCurve != null ? VertexCurve.Evaluate(place) * CurveScale : 0f;
                float shear = ShearAmount * (c.topRight.y - c.bottomLeft.y);
                for (int v = 0; v < 4; v++)
                    vertices[c.vertexIndex + v] += new Vector3(v == 1 || v == 2 ? shear : 0f, rise, 0f);
            }
            text.UpdateVertexData(TMP_VertexDataUpdateFlags.Vertices);
        }
    }
}
