// Stand-in for Unity's serialization: what a scene or prefab file would hold for the fields a scene leaves empty
// (a blank placeholder object named after the field), and Instantiate's copy of an object with its components and fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	static class Serialized
	{
		// Unity keeps public fields and [SerializeField] ones.
		internal static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (Type t = type; t != typeof(Object) && t != null; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Public fields marked [NonSerialized] and public readonly fields are still
					// yielded here, unlike Unity, which skips both when it serializes.
					if (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) yield return f;
				}
			}
		}
	}

	static class Placeholders
	{
		internal static void Fill(GameObject root)
		{
			foreach (MonoBehaviour b in root.GetComponentsInChildren<MonoBehaviour>(true)) Fill(b, 0);
		}

		static void Fill(MonoBehaviour owner, int depth)
		{
			foreach (FieldInfo f in Serialized.Fields(owner.GetType()))
			{
				Type type = f.FieldType;
				if (PlayerLoop.emptyFields.Contains(owner.GetType().Name + "." + f.Name)) continue;
				if (typeof(Object).IsAssignableFrom(type))
				{
					if ((Object)f.GetValue(owner) == null) f.SetValue(owner, Make(type, f.Name, owner, depth));
				}
				else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
				{
					// Unity never leaves a serialized list null: an empty one.
					if (f.GetValue(owner) == null) f.SetValue(owner, Activator.CreateInstance(type));
				}
				else if (type.IsArray && typeof(Object).IsAssignableFrom(type.GetElementType()))
				{
					Array array = (Array)f.GetValue(owner);
					int length;
					if (!PlayerLoop.arrayLengths.TryGetValue(owner.GetType().Name + "." + f.Name, out length)) length = 0;
					if (array == null || array.Length < length)
					{
						Array grown = Array.CreateInstance(type.GetElementType(), length);
						if (array != null) Array.Copy(array, grown, array.Length);
						array = grown;
						f.SetValue(owner, array);
					}
					for (int i = 0; i < array.Length; i++)
					{
						if ((Object)array.GetValue(i) == null) array.SetValue(Make(type.GetElementType(), f.Name + i, owner, depth), i);
					}
				}
			}
		}

		static Object Make(Type type, string name, Component owner, int depth)
		{
			if (type.IsAbstract || depth > 3) return null;
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				GameObject go = new GameObject(name);
				go.transform.parent = owner.transform;
				go.transform.localPosition = Vector3.zero;
				if (type == typeof(GameObject)) return go;
				if (type == typeof(Transform)) return go.transform;
				Component c = go.AddComponent(type);
				if (c is MonoBehaviour) Fill((MonoBehaviour)c, depth + 1);
				return c;
			}
			Object asset = (Object)Activator.CreateInstance(type);
			asset.name = name;
			asset.isAsset = true;
			return asset;
		}
	}

	static class Cloning
	{
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(original, map);
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (!(pair.Key is Component)) continue;
				foreach (FieldInfo f in Serialized.Fields(pair.Key.GetType()))
				{
					object value;
					if (Copy(f.GetValue(pair.Key), f.FieldType, map, out value)) f.SetValue(pair.Value, value);
				}
			}
			return copy;
		}

		static GameObject CopyTree(GameObject original, Dictionary<Object, Object> map)
		{
			bool wasAsset = PlayerLoop.buildingAsset;
			PlayerLoop.buildingAsset = false;
			GameObject go = new GameObject(original.name);
			PlayerLoop.buildingAsset = wasAsset;
			go.tag = original.tag;
			go.layer = original.layer;
			go.activeSelfFlag = original.activeSelfFlag;
			map[original] = go;
			map[original.transform] = go.transform;
			foreach (Component c in original.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component cc = go.AddComponentInternal(c.GetType());
				if (c is Behaviour) ((Behaviour)cc).enabledFlag = ((Behaviour)c).enabledFlag;
				map[c] = cc;
			}
			foreach (Transform child in original.transform.children)
			{
				GameObject cc = CopyTree(child.gameObject, map);
				PlayerLoop.roots.Remove(cc);
				cc.transform.SetParentRaw(go.transform);
			}
			return go;
		}

		// What Unity would serialize: values, strings, object references (pointing into the copy where they pointed
		// into the original), and arrays or lists of those. Other fields keep the new object's own initial value.
		static bool Copy(object value, Type type, Dictionary<Object, Object> map, out object copy)
		{
			copy = value;
			if (type.IsValueType || type == typeof(string)) return true;
			if (typeof(Object).IsAssignableFrom(type))
			{
				Object mapped;
				if (value != null && map.TryGetValue((Object)value, out mapped)) copy = mapped;
				return true;
			}
			Type element = type.IsArray ? type.GetElementType() : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
			// A field holding a [Serializable] class, or an array or list of one, is left at the
			// new object's initial value here, unlike Unity, which copies that class's serialized
			// fields into the clone.
			if (element == null || !(element.IsValueType || element == typeof(string) || typeof(Object).IsAssignableFrom(element))) return false;
			if (value == null) return true;
			IList source = (IList)value;
			IList list = type.IsArray ? (IList)Array.CreateInstance(element, source.Count) : (IList)Activator.CreateInstance(type);
			for (int i = 0; i < source.Count; i++)
			{
				object item;
				Copy(source[i], element, map, out item);
				if (type.IsArray) list[i] = item; else list.Add(item);
			}
			copy = list;
			return true;
		}
	}
}
