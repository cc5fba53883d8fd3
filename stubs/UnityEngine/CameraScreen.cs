// Stand-in for Unity's camera and screen (plain, not the real engine): projections, viewport rect, screen size.
using System;

namespace UnityEngine
{
	public struct Resolution { public int width, height; }

	public static class Screen
	{
		public static int width { get; set; } = 960;
		public static int height { get; set; } = 640;
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
	}

	// Looks along its transform's +z; a screen point's z is the distance along that axis.
	public class Camera : Behaviour
	{
		public float fieldOfView = 60, orthographicSize = 5, nearClipPlane = 0.3f, farClipPlane = 1000, depth;
		public bool orthographic;
		public Rect rect = new Rect(0, 0, 1, 1);
		public float aspect { get { return rect.width * Screen.width / (rect.height * Screen.height); } }

		public static Camera main
		{
			get
			{
				Camera named = null;
				foreach (Camera c in FindObjectsOfType(typeof(Camera)))
				{
					if (!c.enabled) continue;
					if (c.gameObject.tag == "MainCamera") return c;
					if (named == null && c.gameObject.name == "Main Camera") named = c;
				}
				return named;
			}
		}

		// Half height of the view at distance z.
		float Half(float z) { return orthographic ? orthographicSize : z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float h = Half(p.z), W = Screen.width, H = Screen.height;
			float nx = (p.x - rect.x * W) / (rect.width * W) * 2 - 1, ny = (p.y - rect.y * H) / (rect.height * H) * 2 - 1;
			return transform.position + transform.rotation * new Vector3(nx * h * aspect, ny * h, p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			var l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = Half(l.z), W = Screen.width, H = Screen.height;
			return new Vector3((l.x / (h * aspect) + 1) / 2 * rect.width * W + rect.x * W, (l.y / h + 1) / 2 * rect.height * H + rect.y * H, l.z);
		}

		// From the near plane, through the screen point.
		public Ray ScreenPointToRay(Vector3 p)
		{
			var o = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane));
			return new Ray(o, orthographic ? transform.forward : o - transform.position);
		}
	}
}
