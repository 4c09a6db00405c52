/*
 * Animates a TextMesh Pro text by jittering its glyphs. A coroutine started in Start loops without
 * end, and every 0.1 seconds it gives each line a small random tilt about the line's midpoint and
 * each visible character a random scale about its own midpoint. The new positions go into a
 * per-mesh copy of the vertex arrays, and that copy is pushed to the meshes. The vertex arrays in
 * textInfo are only read, so each pass starts from the laid-out positions and the effects do not
 * build up. While the component is enabled, a text-changed event sets a flag that makes the
 * coroutine resize its copy arrays before the next pass.
 */
using System.Collections;
using TMPro;
using UnityEngine;

namespace TMPro.Examples
{
	public class VertexShakeB : MonoBehaviour
	{
		private TMP_Text m_TextComponent;
		/// <summary>
		/// Set by the text-changed handler and at coroutine start; when true, the coroutine
		/// reallocates copyOfVertices to match the current mesh vertex counts and then clears the
		/// flag.
		/// </summary>
		private bool hasTextChanged;

		public float AngleMultiplier = 1.0f;
		public float SpeedMultiplier = 1.0f;
		public float CurveScale = 1.0f;

		void Awake()
		{
			// Cached here so the coroutine started in Start, which Unity runs after Awake, finds
			// the component.
			m_TextComponent = GetComponent<TMP_Text>();
		}


		void OnEnable()
		{
			TMPro_EventManager.TEXT_CHANGED_EVENT.Add(ON_TEXT_CHANGED);
		}


		void OnDisable()
		{
			TMPro_EventManager.TEXT_CHANGED_EVENT.Remove(ON_TEXT_CHANGED);
		}


		void Start()
		{
			StartCoroutine(AnimateVertexColors());
		}


		/// <summary>
		/// Reacts to every text-changed event without comparing obj to this component, so a change
		/// on any text object triggers a reallocation; it only needs the cached component to exist.
		/// </summary>
		void ON_TEXT_CHANGED(Object obj)
		{
			if (m_TextComponent)
				hasTextChanged = true;
		}

		/// <summary>
		/// Method to animate vertex colors of a TMP Text object.
		/// </summary>
		IEnumerator AnimateVertexColors()
		{
			// Force an update of the mesh to get valid information.
			m_TextComponent.ForceMeshUpdate();


			TMP_TextInfo textInfo = m_TextComponent.textInfo;
			// Starts empty and is grown on the first pass, because hasTextChanged is set to true
			// just below.
			Vector3[][] copyOfVertices = new Vector3[0][];
			hasTextChanged = true;

			while (true)
			{

				if (hasTextChanged)
				{
					// Update Geometry
					if (copyOfVertices.Length < textInfo.meshInfo.Length)
						copyOfVertices = new Vector3[textInfo.meshInfo.Length][];

					// Each inner array matches its mesh's vertex count so indices from
					// characterInfo line up; the outer array only grows and never shrinks.
					for (int i = 0; i < textInfo.meshInfo.Length; i++)
					{
						int length = textInfo.meshInfo[i].vertices.Length;
						copyOfVertices[i] = new Vector3[length];
					}

					hasTextChanged = false;
				}


				int characterCount = textInfo.characterCount;

				// No characters in the string.
				if (characterCount == 0)
				{
					// With nothing to draw, it polls less often and skips the push, leaving the
					// meshes as they are.
					yield return new WaitForSeconds(0.25f);
					continue;
				}



				int lineCount = textInfo.lineCount;

				for (int i = 0; i < lineCount; i++)
				{
					int firstCharacterOfLine = textInfo.lineInfo[i].firstCharacterIndex;
					int lastCharacterOfLine = textInfo.lineInfo[i].lastCharacterIndex;

					// Midpoint between the bottom-left of the line's first character and the
					// top-right of its last, used as the pivot for the line's tilt.
					Vector3 lineMidpoint = (textInfo.characterInfo[firstCharacterOfLine].bottomLeft + textInfo.characterInfo[lastCharacterOfLine].topRight) / 2;

					// One random angle between -0.25 and 0.25 degrees about the z axis per line
					// per pass, shared by all its characters so the line tilts as a unit.
					Quaternion lineRotation = Quaternion.Euler(0, 0, Random.Range(-0.25f, 0.25f));

					for (int j = firstCharacterOfLine; j <= lastCharacterOfLine; j++)
					{
						// Skip characters that are not visible
						if (!textInfo.characterInfo[j].isVisible) continue;

						// Get the index of the mesh used by this character.
						int meshIndex = textInfo.characterInfo[j].materialReferenceIndex;

						// Get the index of the first vertex of this character.
						int vertexIndex = textInfo.characterInfo[j].vertexIndex;

						// Get a reference to the vertex array
						Vector3[] src = textInfo.meshInfo[meshIndex].vertices;

						// Vertices 0 and 2 are diagonal corners of the character quad, so their
						// average is its center; for corners (0,0) and (20,10) it is (10,5).
						Vector3 charMidpoint = (src[vertexIndex + 0] + src[vertexIndex + 2]) / 2;


						// Cache vertices of character before applying matrix.
						copyOfVertices[meshIndex][vertexIndex + 0] = src[vertexIndex + 0] - charMidpoint;
						copyOfVertices[meshIndex][vertexIndex + 1] = src[vertexIndex + 1] - charMidpoint;
						copyOfVertices[meshIndex][vertexIndex + 2] = src[vertexIndex + 2] - charMidpoint;
						copyOfVertices[meshIndex][vertexIndex + 3] = src[vertexIndex + 3] - charMidpoint;

						// Scaling corners taken relative to the midpoint grows or shrinks the
						// glyph about its center by up to 5 percent; ignoring the matrix's
						// translation, an offset of (10,5) at scale 1.05 becomes (10.5,5.25).
						float randomScale = Random.Range(0.95f, 1.05f);
						Matrix4x4 matrix = Matrix4x4.TRS(Vector3.one, Quaternion.identity, Vector3.one * randomScale);

						copyOfVertices[meshIndex][vertexIndex + 0] = matrix.MultiplyPoint3x4(copyOfVertices[meshIndex][vertexIndex + 0]);
						copyOfVertices[meshIndex][vertexIndex + 1] = matrix.MultiplyPoint3x4(copyOfVertices[meshIndex][vertexIndex + 1]);
						copyOfVertices[meshIndex][vertexIndex + 2] = matrix.MultiplyPoint3x4(copyOfVertices[meshIndex][vertexIndex + 2]);
						copyOfVertices[meshIndex][vertexIndex + 3] = matrix.MultiplyPoint3x4(copyOfVertices[meshIndex][vertexIndex + 3]);

						copyOfVertices[meshIndex][vertexIndex + 0] +=  charMidpoint;
						copyOfVertices[meshIndex][vertexIndex + 1] += charMidpoint;
						copyOfVertices[meshIndex][vertexIndex + 2] += charMidpoint;
						copyOfVertices[meshIndex][vertexIndex + 3] +=  charMidpoint;

						// Translation of Character to center of line
						copyOfVertices[meshIndex][vertexIndex + 0] -= lineMidpoint;
						copyOfVertices[meshIndex][vertexIndex + 1] -= lineMidpoint;
						copyOfVertices[meshIndex][vertexIndex + 2] -= lineMidpoint;
						copyOfVertices[meshIndex][vertexIndex + 3] -= lineMidpoint;

						// Same shift, transform, shift pattern as the scale: the corners are moved
						// so the line midpoint is the origin, rotated by the line's angle, then
						// moved back below.
						matrix = Matrix4x4.TRS(Vector3.one, lineRotation, Vector3.one);

						copyOfVertices[meshIndex][vertexIndex + 0] = matrix.MultiplyPoint3x4(copyOfVertices[meshIndex][vertexIndex + 0]);
						copyOfVertices[meshIndex][vertexIndex + 1] = matrix.MultiplyPoint3x4(copyOfVertices[meshIndex][vertexIndex + 1]);
						copyOfVertices[meshIndex][vertexIndex + 2] = matrix.MultiplyPoint3x4(copyOfVertices[meshIndex][vertexIndex + 2]);
						copyOfVertices[meshIndex][vertexIndex + 3] = matrix.MultiplyPoint3x4(copyOfVertices[meshIndex][vertexIndex + 3]);

						// Translate character back to uncentered position
						copyOfVertices[meshIndex][vertexIndex + 0] += lineMidpoint;
						copyOfVertices[meshIndex][vertexIndex + 1] += lineMidpoint;
						copyOfVertices[meshIndex][vertexIndex + 2] += lineMidpoint;
						copyOfVertices[meshIndex][vertexIndex + 3] += lineMidpoint;
					}
				}

				// Push changes
				for (int i = 0; i < textInfo.meshInfo.Length; i++)
				{
					// Writes every mesh, including ones whose characters were all invisible, then
					// UpdateGeometry hands the mesh to the text component for sub-mesh index i.
					textInfo.meshInfo[i].mesh.vertices = copyOfVertices[i];
					m_TextComponent.UpdateGeometry(textInfo.meshInfo[i].mesh, i);
				}

				// The 0.1 second wait sets the shake rate to about ten new random poses per
				// second.
				yield return new WaitForSeconds(0.1f);
			}
		}
	}
}
