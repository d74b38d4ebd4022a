// Stand-in for the Unity engine's built-in components and assets (UnityEngine): rendering is not
// done, but sizes, bounds, pixels, animator parameters and sounds behave as the game's scripts rely on.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public int sortingOrder;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		public Matrix4x4 worldToLocalMatrix {
			get {
				Vector3 inverse = Transform.Inverse(transform.lossyScale);
				return new Matrix4x4(inverse, Vector3.Scale(transform.position, inverse) * -1);
			}
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;

		/// <summary>The sprite's size in units (pixels / pixelsPerUnit), pivot at the centre, times the scale.</summary>
		public override Bounds bounds {
			get {
				if (sprite == null)
					return base.bounds;
				Vector3 size = new Vector3(sprite.rect.width / sprite.pixelsPerUnit, sprite.rect.height / sprite.pixelsPerUnit);
				return new Bounds(transform.position, Vector3.Scale(size, transform.lossyScale));
			}
		}
	}

	public class Collider2D : Behaviour
	{
		internal virtual Bounds area { get { return GetComponent<Renderer>().bounds; } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal override Bounds area { get { return new Bounds(transform.position, Vector3.Scale(size, transform.lossyScale)); } }
	}

	public class PolygonCollider2D : Collider2D
	{
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public int GetInteger(string name) { object v; return parameters.TryGetValue(name, out v) ? (int)v : 0; }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && (bool)v; }
		public override string ToString() { return string.Join(" ", parameters.Select(p => p.Key + "=" + p.Value)); }
	}

	/// <summary>A sound that was played ends by itself after a second on the loop's clock.</summary>
	public class AudioSource : Behaviour
	{
		float end = -1;
		public bool isPlaying { get { return Player.time < end; } }
		public void Play() { end = Player.time + 1f; }
		public void Stop() { end = -1; }
	}

	/// <summary>Orthographic, over the whole screen (origin bottom-left).</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public static Camera main {
			get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}
		Vector3 view { get { return new Vector3(2 * orthographicSize * Screen.width / Screen.height, 2 * orthographicSize, 1); } }

		public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z); }
		public Vector3 ViewportToWorldPoint(Vector3 v) { return transform.position + Vector3.Scale(v - new Vector3(0.5f, 0.5f), view); }
		public Vector3 ScreenToWorldPoint(Vector3 p) { return ViewportToWorldPoint(ScreenToViewportPoint(p)); }
		public Vector3 WorldToViewportPoint(Vector3 p) { return Vector3.Scale(p - transform.position, Transform.Inverse(view)) + new Vector3(0.5f, 0.5f); }
		public Vector3 WorldToScreenPoint(Vector3 p) { return Vector3.Scale(WorldToViewportPoint(p), new Vector3(Screen.width, Screen.height, 1)); }
		public Ray ViewportPointToRay(Vector3 v) { return new Ray(ViewportToWorldPoint(new Vector3(v.x, v.y)), transform.forward); }
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect, textureRect;
		public float pixelsPerUnit;
		public bool packed;
		public SpritePackingMode packingMode;

		/// <summary>
		/// The pivot argument is ignored in this stub, so every sprite centres on its position,
		/// unlike Unity, which keeps the pivot in Sprite.pivot and places the bounds by it.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			return new Sprite { texture = texture, rect = rect, textureRect = rect, pixelsPerUnit = pixelsPerUnit };
		}
	}

	public enum SpritePackingMode { Tight, Rectangle }

	/// <summary>Keeps its pixels as colours; coordinates outside the texture wrap (Repeat, the engine's default).</summary>
	public class Texture2D : Object
	{
		public readonly int width, height;
		readonly Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		int Index(int x, int y) { return ((y % height + height) % height) * width + (x % width + width) % width; }
		public Color GetPixel(int x, int y) { return pixels[Index(x, y)]; }
		public void SetPixel(int x, int y, Color color) { pixels[Index(x, y)] = color; }
		public Color[] GetPixels() { return (Color[])pixels.Clone(); }
		/// <summary>
		/// A shorter array only overwrites the first pixels in this stub, unlike Unity, which
		/// throws when the array holds fewer than width times height colours.
		/// </summary>
		public void SetPixels(Color[] colors) { colors.CopyTo(pixels, 0); }
		/// <summary>Nothing to upload: there is no graphics device.</summary>
		public void Apply() { }
	}

	/// <summary>The Android device bridge: there is no device, so every call answers nothing.</summary>
	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className) { }
		public T Call<T>(string methodName, params object[] args) { return default(T); }
		public T GetStatic<T>(string fieldName) { return default(T); }
		public T CallStatic<T>(string methodName, params object[] args) { return default(T); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
