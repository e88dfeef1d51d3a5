// Stand-in for Unity's engine: renderers, materials, textures, cameras, meshes and animations as plain
// state. Nothing is rendered and no pixels are drawn; Render, Blit and GL.Clear do nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum CameraClearFlags { Skybox = 1, Color = 2, Depth = 3, Nothing = 4 }
	public enum FilterMode { Point, Bilinear }
	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ExecuteInEditModeAttribute : Attribute { }

	public class Shader : Object {
		/// <summary>
		/// Any name gives a new shader here; Unity returns null when no shader has that name.
		/// </summary>
		public static Shader Find (string name) => new Shader { name = name };
	}

	public class Material : Object {
		public Material (Shader shader) { this.shader = shader; }
		public Shader shader { get; set; }
		public Color color { get; set; } = new Color (1f, 1f, 1f);
		public Texture mainTexture { get; set; }
	}

	public class Texture : Object {
		public int width { get; protected set; }
		public int height { get; protected set; }
		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
	}

	public class Texture2D : Texture {
		public Texture2D (int width, int height) { this.width = width; this.height = height; }
	}

	public class RenderTexture : Texture {
		internal static readonly List<RenderTexture> free = new List<RenderTexture> ();
		readonly int depth;

		public RenderTexture (int width, int height, int depth) {
			this.width = width;
			this.height = height;
			this.depth = depth;
		}

		public static RenderTexture active { get; set; }

		/// <summary>A released texture of the same size is handed out again before a new one is made.</summary>
		public static RenderTexture GetTemporary (int width, int height, int depthBuffer = 0) {
			var rt = free.Find (t => t.width == width && t.height == height && t.depth == depthBuffer);
			if (rt == null) return new RenderTexture (width, height, depthBuffer);
			free.Remove (rt);
			return rt;
		}

		public static void ReleaseTemporary (RenderTexture temp) => free.Add (temp);
	}

	public static class Graphics {
		public static void Blit (Texture source, RenderTexture dest) { }
		public static void Blit (Texture source, RenderTexture dest, Material mat) { }
	}

	public static class GL {
		public static void Clear (bool clearDepth, bool clearColor, Color backgroundColor) { }
	}

	public class Camera : Behaviour {
		public int pixelWidth { get; set; } = 1920;
		public int pixelHeight { get; set; } = 1080;
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public Color backgroundColor { get; set; }
		public RenderTexture targetTexture { get; set; }
		public int cullingMask { get; set; } = -1;

		public void CopyFrom (Camera other) {
			pixelWidth = other.pixelWidth;
			pixelHeight = other.pixelHeight;
			clearFlags = other.clearFlags;
			backgroundColor = other.backgroundColor;
			targetTexture = other.targetTexture;
			cullingMask = other.cullingMask;
		}

		public void Render () { }
	}

	public class Renderer : Component {
		Material own;
		public bool enabled { get; set; } = true;
		/// <summary>
		/// With none set, the getter makes a blank white material with no shader; Unity's getter
		/// instead returns the renderer's own copy of its shared material.
		/// </summary>
		public Material material { get => own ??= new Material (null); set => own = value; }
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer {
		public Sprite sprite { get; set; }
		public bool flipX { get; set; }
	}

	public class Sprite : Object { }

	public class Mesh : Object {
		Vector3[] points = new Vector3[0];
		public Vector3[] vertices { get => (Vector3[])points.Clone (); set => points = (Vector3[])value.Clone (); }
		public void RecalculateBounds () { }
		public void RecalculateNormals () { }
	}

	public class MeshFilter : Component {
		public Mesh mesh { get; set; }
	}

	/// <summary>Plays until Stop; the host stops it where the clip would end.</summary>
	public class Animation : Behaviour {
		bool playing;
		public WrapMode wrapMode { get; set; }
		public bool isPlaying => playing && enabled;
		/// <summary>
		/// Returns true even with no clip; Unity's Play returns false when there is no animation to
		/// play.
		/// </summary>
		public bool Play () => playing = true;
		public void Stop () => playing = false;
	}
}
