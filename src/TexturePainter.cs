/*
 * Lets the player paint a grayscale hair overlay. While the left button is held after a press on
 * its collider with CanUse set, the mouse ray is projected onto the overlay's plane and turned
 * into a texel. A circle of Radius texels around it is then blended with BrushColor into both the
 * overlay and the destination texture, and the stroke is repeated on every other object with the
 * same tag. Start counts the paintable texels, adds them to the progress bar maximum and saves
 * original pixels into HairCache, and Check recounts every half second until none remain.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


[RequireComponent (typeof(PolygonCollider2D))]
public class TexturePainter : MonoBehaviour {
	public SpriteRenderer DestinationSprite;
	public Color BrushColor = Color.red;
	public int Radius = 30;
	public float Threshold = 0.2f;
	public int TotalGrayscalePixels;
    public int TotalGrayscalePixelsLeft;

	private Texture2D dest;
	private SpriteRenderer thisSpriteRenderer;

	public bool Done = false;
	public bool CanColorize = false;
	public bool CanUse = false;
	public GameController controller;

	public bool left;

	void Start () {
		controller = GameObject.Find ("GameController").GetComponent<GameController> ();
        thisSpriteRenderer = GetComponent<SpriteRenderer>();
        dest = DestinationSprite.sprite.texture;

        var pixels = thisSpriteRenderer.sprite.texture.GetPixels();
        foreach (Color p in pixels)
        {
            // A texel counts as paintable when it is visible, gray (equal r, g and b) and brighter
            // than Threshold; with 0.2, (0.5,0.5,0.5) counts but (0.1,0.1,0.1) and any tinted
            // texel do not.
            if (p.a > 0)
                if (p.r == p.g && p.g == p.b && p.r > Threshold)
                    TotalGrayscalePixels++;
        }
        // Only the first pixels stored per sprite name are kept, so later restores write back the
        // earliest pixels seen for that name.
        if (!HairCache.grayCache.ContainsKey(thisSpriteRenderer.sprite.name)) {
			HairCache.grayCache.Add (thisSpriteRenderer.sprite.name, thisSpriteRenderer.sprite.texture.GetPixels());
		}
		Debug.Log ("HairCache.grayCache.Add");
		if (!HairCache.colorCache.ContainsKey(DestinationSprite.sprite.name)) {
			HairCache.colorCache.Add (DestinationSprite.sprite.name, DestinationSprite.sprite.texture.GetPixels ());
		}
		Debug.Log ("HairCache.colorCache.Add");

        TotalGrayscalePixelsLeft = TotalGrayscalePixels;
		// The maximum grows by this overlay's count, so several painters share one bar.
		controller.Progressbar.maxValue += TotalGrayscalePixels;
        
        StartCoroutine(Check());
    }

	void Update () {
		if (CanColorize) {
			if (Input.GetMouseButton(0)) {
				PaintOnATexture (thisSpriteRenderer);
			}
		}
	}


	public IEnumerator Check () {

		// The count is rebuilt from scratch each pass, and the loop ends once no paintable texel
		// remains.
		while (TotalGrayscalePixelsLeft > 0) {
			yield return new WaitForSeconds (0.5f);
			TotalGrayscalePixelsLeft = 0;
			var pixels = thisSpriteRenderer.sprite.texture.GetPixels ();
			foreach (Color p in pixels) {
				if (p.a > 0)
					if (p.r == p.g && p.g == p.b && p.r > Threshold)
						TotalGrayscalePixelsLeft++;
			}
		}
	}

void OnMouseDown () {
	if (CanUse) {
		CanColorize = true;
	}
}

	public bool PaintOnATexture(SpriteRenderer spriteRenderer, bool send = true) {
		Camera cam = Camera.main;

		Vector2 mousePos = cam.ScreenToViewportPoint(Input.mousePosition);
		if (mousePos.x < 0f || mousePos.x > 1f || mousePos.y < 0f || mousePos.y > 1f) { 
			return false; 
		} 
		Ray ray = cam.ViewportPointToRay(mousePos); 

		// Check for collision with model
		bool didPaint = IntersectsSprite(spriteRenderer, ray);

		if (send)
        {
            // Forwarding with send set to false stops receivers from broadcasting again, so one
            // stroke reaches each same-tag painter once, and each paints its own overlay with the
            // same mouse ray.
            GameObject[] painters = GameObject.FindGameObjectsWithTag(gameObject.tag);
            for (int i = 0; i < painters.Length; i++)
            {
                if (painters[i] == gameObject)
                    continue;

                painters[i].SendMessage("PaintSelf", false);
            }
        }
        return didPaint;
    }

    public void PaintSelf(bool send)
    {
        PaintOnATexture(thisSpriteRenderer, send);
    }

    private bool IntersectsSprite(SpriteRenderer spriteRenderer, Ray ray)
    {
        // Invalid arguments
        if (null == spriteRenderer)
            return false;

        var sprite = spriteRenderer.sprite;

        // Invalid sprite
        if (null == sprite)
            return false;

        var spriteTexture = sprite.texture;

        // Invalid texture
        if (null == spriteTexture)
            return false;

        // camera untrimmed atlas works Ok - but not with a tightly packed atlas:
        // Need to get better coordinate from outside
        if (sprite.packed && sprite.packingMode == SpritePackingMode.Tight)
        {
            Debug.LogError("SpritePackingMode.Tight atlas packing is not supported!");
            return false;
        }

        // Build a new z-plane facing up (towards ray), through this one's game object origin
        var plane = new Plane(this.transform.forward, this.transform.position);

        // Raycast to the plane
        var distance = 0.0f;
        // The plane passes through this object's position and faces its forward axis; a ray
        // parallel to it or pointing away from it finds no hit, so nothing is painted.
        if (plane.Raycast(ray, out distance) == false)
        {
            // Raycast to plane failed.
            return false;
        }

        var hitPoint = spriteRenderer.worldToLocalMatrix.MultiplyPoint3x4(ray.origin + ray.direction * distance);

        var rect = sprite.textureRect;

        {
            // number of pixels per world unit
            var ppu = sprite.pixelsPerUnit;
            // The hit point in the renderer's local units, times pixels-per-unit and offset by
            // half the texture size, gives the texel, assuming a centered pivot; with 100 units, a
            // 256-wide texture and local x of 0.5, x is 50 + 128 = 178.
            var halfWidth = spriteTexture.width * 0.5f;
            var halfHeight = spriteTexture.height * 0.5f;

            // find hit position on texture - take pivot point into consideration
            int x = (int)(hitPoint.x * ppu + halfWidth);
            int y = (int)(hitPoint.y * ppu + halfHeight);

            if (x < 0 || x < rect.xMin || x >= Mathf.FloorToInt(rect.xMax))
            {
                return false;
            }

            if (y < 0 || y < rect.yMin || y >= Mathf.FloorToInt(rect.yMax))
            {
                return false;
            }

            Circle(spriteTexture, x, y, Radius, BrushColor);

            dest.Apply();
            spriteTexture.Apply();
           
            return true;
        }

        

    }

    //============MULTIPLY BLENDING=================

    private Color Multiply(Texture2D tex, int xx, int yy, Color b)
    {
        // Only gray texels are blended, so a texel that is already tinted is left alone. Dark
        // texels use 2ab, so gray 0.4 with red (1,0,0) gives (0.8,0,0). Light texels use
        // 1-2(1-a)(1-b), so gray 0.6 with red gives (1,0.2,0.2). Alpha is kept.
        Color a = tex.GetPixel(xx, yy);
        // using only gray pixels.
        if (a.r == a.g && a.g == a.b)
        {
            if (a.r < 0.5f && a.g < 0.5f && a.b < 0.5f)
            {
                //multiply
                Color multiply = new Color(2 * a.r * b.r, 2 * a.g * b.g, 2 * a.b * b.b, a.a);
                dest.SetPixel(xx, yy, multiply);
                tex.SetPixel(xx, yy, multiply);
            }
            else
            {
                //screen
                Color screen = new Color(1.0f - 2 * (1.0f - a.r) * (1.0f - b.r), 1.0f - 2 * (1.0f - a.g) * (1.0f - b.g), 1.0f - 2 * (1.0f - a.b) * (1.0f - b.b), a.a);
                dest.SetPixel(xx, yy, screen);
                tex.SetPixel(xx, yy, screen);
            }
        }
        return a;
    }

    //==========
    //CIRCLE CODE
    public void Circle(Texture2D tex, int cx, int cy, int r, Color col)
    {
        int x, y, px, nx, py, ny, d;

        for (x = 0; x <= r; x++)
        {
            // For each column offset x, the half-height d is ceil(sqrt(r²-x²)), and the four sign
            // combinations cover a solid disc; with r of 30, x of 0 spans y 0..30 and x of 30 only
            // y 0.
            d = (int)Mathf.Ceil(Mathf.Sqrt(r * r - x * x));
            for (y = 0; y <= d; y++)
            {
                px = cx + x;
                nx = cx - x;
                py = cy + y;
                ny = cy - y;
                Multiply(tex, px, py, col);
                Multiply(tex, nx, py, col);
                Multiply(tex, px, ny, col);
                Multiply(tex, nx, ny, col);

            }
        }
    }
}
