// A stand-in for the Unity engine's objects and components, not the engine: only the members this project,
// its host program and its tests call. Nothing renders; what only renders keeps its value or does nothing.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		private bool destroyed;

		//A destroyed object counts as missing, as in the engine
		public static implicit operator bool(Object exists)
		{
			return !ReferenceEquals(exists, null) && !exists.destroyed;
		}

		/// <summary>
		/// Marks the object gone at once; Unity destroys it only after the current frame's update
		/// loop.
		/// </summary>
		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
		}
	}

	public class GameObject : Object
	{
		public bool isStatic;
		public int layer;
		public readonly Transform transform;
		private readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		//Runs the component's Awake at once, as the engine does
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Invoke(component, "Awake");
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(c => c is T);
		}

		/// <summary>
		/// A message that no component has is skipped silently here; Unity by default logs an error
		/// when nothing receives it.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach(Component component in components.ToArray())
			{
				Invoke(component, methodName);
			}
		}

		private static void Invoke(Component component, string methodName)
		{
			MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
			if(method != null)
			{
				method.Invoke(component, null);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
	}

	public class MonoBehaviour : Component
	{
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		private Transform parentTransform;
		private readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if(parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if(value != null)
				{
					value.children.Add(this);
				}
			}
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		//The axis is in the transform's own space, as the engine's default
		public void Rotate(Vector3 axis, float angle)
		{
			rotation = rotation * Quaternion.AngleAxis(angle, axis);
		}

		public Transform Find(string childName)
		{
			return children.Find(c => c.gameObject.name == childName);
		}
	}

	/// <summary>
	/// deltaTime here is always 0.02, even outside FixedUpdate, where Unity gives the last frame's
	/// time.
	/// </summary>
	public static class Time
	{
		//The engine's fixed step
		public static float deltaTime { get { return 0.02f; } }
	}

	public static class LayerMask
	{
		private static readonly string[] layers = {"Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, "Planet Mesh Cover", "Planet Line Cover"};

		public static int NameToLayer(string layerName)
		{
			return System.Array.IndexOf(layers, layerName);
		}
	}

	public class Material : Object
	{
		public void SetColor(string propertyName, Color color)
		{
		}
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public int[] triangles = new int[0];
		public Color32[] colors32 = new Color32[0];

		public int vertexCount { get { return vertices.Length; } }

		public void RecalculateNormals()
		{
		}

		public void Optimize()
		{
		}
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;

		/// <summary>
		/// The getter returns the shared mesh itself; Unity gives a copy owned by this filter.
		/// </summary>
		public Mesh mesh
		{
			get { return sharedMesh; }
			set { sharedMesh = value; }
		}
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
		public bool castShadows = true;
		public bool receiveShadows = true;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class LineRenderer : Renderer
	{
		private Vector3[] positions = new Vector3[0];

		public int positionCount { get { return positions.Length; } }

		public void SetWidth(float start, float end)
		{
		}

		public void SetVertexCount(int count)
		{
			System.Array.Resize(ref positions, count);
		}

		public void SetPosition(int index, Vector3 position)
		{
			positions[index] = position;
		}

		public Vector3 GetPosition(int index)
		{
			return positions[index];
		}
	}
}
