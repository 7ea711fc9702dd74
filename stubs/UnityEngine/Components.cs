// Stand-in for UnityEngine's built-in components and assets: physics without simulation (colliders
// hold their values, Raycast tests enabled BoxColliders as axis-aligned boxes), rendering and audio
// as state only, and a camera that maps screen pixels one to one to world units.
using System;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 centerOfMass;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle, rpm;
		public float radius = 0.5f;
		public float suspensionDistance = 0.1f;
		public Vector3 center;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public static class Physics
	{
		/// <summary>
		/// Only enabled BoxColliders count, and they are tested as boxes aligned to the world axes
		/// whatever the object's rotation, with no layer mask; Unity tests every collider type in
		/// its own orientation.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = float.MaxValue;
			foreach (GameObject go in Host.LiveObjects())
			{
				BoxCollider box = go.GetComponent<BoxCollider>();
				if (box == null || !box.enabled)
					continue;
				Vector3 c = go.transform.position + box.center;
				Vector3 s = Vector3.Scale(box.size, go.transform.lossyScale);
				float enter;
				if (Enter(origin, d, c, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * 0.5f, out enter) && enter <= maxDistance && enter < best)
				{
					best = enter;
					hitInfo.point = origin + d * enter;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}

		// Slab test; a ray that starts inside the box does not hit it, as in Unity.
		static bool Enter(Vector3 o, Vector3 d, Vector3 c, Vector3 half, out float enter)
		{
			float near = float.MinValue, far = float.MaxValue;
			float[] oo = { o.x, o.y, o.z }, dd = { d.x, d.y, d.z }, cc = { c.x, c.y, c.z }, hh = { half.x, half.y, half.z };
			for (int i = 0; i < 3; i++)
			{
				float lo = cc[i] - hh[i], hi = cc[i] + hh[i];
				if (Math.Abs(dd[i]) < 1e-8f)
				{
					if (oo[i] < lo || oo[i] > hi) { enter = 0; return false; }
					continue;
				}
				float t1 = (lo - oo[i]) / dd[i], t2 = (hi - oo[i]) / dd[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			enter = near;
			return near <= far && near >= 0;
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		/// <summary>
		/// Only _Color is kept; other property names are ignored, unlike Unity's material.
		/// </summary>
		public void SetColor(string propertyName, Color value) { if (propertyName == "_Color") color = value; }
	}

	public class Texture2D : Object
	{
		public Texture2D(int width, int height) { }
	}

	public class Renderer : Component
	{
		public Material[] sharedMaterials = new Material[0];
		bool instanced;
		public int lightmapIndex = -1;
		public Vector4 lightmapTilingOffset;

		// As in Unity, the first read gives this renderer its own copies, named "<name> (Instance)".
		public Material[] materials
		{
			get
			{
				if (!instanced)
				{
					instanced = true;
					sharedMaterials = Array.ConvertAll(sharedMaterials, m => m == null ? null : new Material { name = m.name + " (Instance)", color = m.color });
				}
				return sharedMaterials;
			}
			set { sharedMaterials = value; instanced = true; }
		}

		public Material material
		{
			get { return materials.Length > 0 ? materials[0] : null; }
			set { if (materials.Length > 0) materials[0] = value; else materials = new[] { value }; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class LightmapData
	{
		public Texture2D lightmapFar;
	}

	public static class LightmapSettings
	{
		public static LightmapData[] lightmaps = { new LightmapData() };
	}

	public class Light : Behaviour
	{
		public LightShadows shadows;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f, pitch = 1f;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// No sound plays, and isPlaying stays true until Stop; in Unity it turns false when a
		/// non-looping clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Animation : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// The point comes back unchanged, where Unity projects it through the camera.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(new Vector3(position.x, position.y, transform.position.z), Vector3.forward); }
	}
}
