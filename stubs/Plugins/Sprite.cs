// Stand-in for the 2D sprite-sheet component: shows one pixel cell of its renderer's texture through the material's scale and offset.
using UnityEngine;

public class Sprite : MonoBehaviour
{
	public Vector2 lowerLeftPixel; // y counted from the sheet's top
	public Vector2 pixelDimensions;

	public void Init()
	{
		Renderer r = renderer;
		if (!r || !r.material || !r.material.mainTexture) return;
		Material m = r.material;
		float w = m.mainTexture.width, h = m.mainTexture.height;
		if (w <= 0 || h <= 0) return;
		m.mainTextureScale = new Vector2(pixelDimensions.x / w, pixelDimensions.y / h);
		m.mainTextureOffset = new Vector2(lowerLeftPixel.x / w, (h - lowerLeftPixel.y) / h);
	}
}
