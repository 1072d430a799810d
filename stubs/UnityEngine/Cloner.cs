// Stand-in for the Unity engine: Instantiate as a deep copy. Each component of the copied hierarchy is
// made anew (field initialisers run) and gets the serialized fields of the original, as Unity's
// serialisation copies them: public or [SerializeField] fields of serializable types. References into
// the copied hierarchy point at the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Cloner
	{
		internal static Object Clone(Object original, Transform parent)
		{
			if (!original)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject sourceRoot = original as GameObject ?? (original as Component)?.gameObject;
			if (sourceRoot == null)
			{
				Object copy = (Object)RuntimeHelpers.GetUninitializedObject(original.GetType());
				Construct(copy);
				CopyFields(original, copy, new Dictionary<Object, Object>());
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			int wasAsset = Scene.buildingAsset;
			Scene.buildingAsset = 0;
			GameObject root;
			try
			{
				root = CopyHierarchy(sourceRoot, map, pairs);
			}
			finally
			{
				Scene.buildingAsset = wasAsset;
			}
			root.name = sourceRoot.name + "(Clone)";
			foreach (KeyValuePair<Component, Component> p in pairs) CopyFields(p.Key, p.Value, map);
			if (parent != null) root.transform.SetParent(parent, false);
			if (root.activeInHierarchy) Scene.Activate(root);
			return map[original];
		}

		static GameObject CopyHierarchy(GameObject source, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject copy = new GameObject(source.name, false);
			copy.m_ActiveSelf = source.m_ActiveSelf;
			copy.layer = source.layer;
			copy.tag = source.tag;
			map[source] = copy;
			foreach (Component c in source.components)
			{
				if (!c) continue;
				Component n = (Component)RuntimeHelpers.GetUninitializedObject(c.GetType());
				n.m_GameObject = copy;
				Construct(n);
				copy.components.Add(n);
				if (n is Transform t) copy.m_Transform = t;
				map[c] = n;
				pairs.Add(new KeyValuePair<Component, Component>(c, n));
			}
			Scene.RegisterComponents(copy);
			foreach (Transform child in source.transform)
			{
				GameObject childCopy = CopyHierarchy(child.gameObject, map, pairs);
				childCopy.transform.m_Parent = copy.transform;
				copy.transform.children.Add(childCopy.transform);
			}
			return copy;
		}

		static void Construct(object o)
		{
			ConstructorInfo ctor = o.GetType().GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			ctor?.Invoke(o, null);
		}

		static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsNotSerialized || f.IsLiteral) continue;
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					if (!IsSerializable(f.FieldType)) continue;
					yield return f;
				}
			}
		}

		static bool IsSerializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializable(t.GetElementType());
			// Nested containers pass this check here: a list of lists, or a jagged array whose
			// elements are one-dimensional arrays, counts as serializable and gets copied. Unity's
			// serializer does not serialize such multilevel types.
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializable(t.GetGenericArguments()[0]);
			if (t.IsGenericType || t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t)) return false;
			if (t.Namespace == "UnityEngine" && t.IsValueType) return true;
			return (t.Attributes & TypeAttributes.Serializable) != 0 && (t.IsValueType || t.GetConstructor(Type.EmptyTypes) != null);
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth = 0)
		{
			foreach (FieldInfo f in SerializedFields(from.GetType()))
				f.SetValue(to, CopyValue(f.GetValue(from), f.FieldType, map, depth));
		}

		static object CopyValue(object value, Type type, Dictionary<Object, Object> map, int depth)
		{
			// A null field of a serializable class stays null in the copy. Unity's serializer
			// instead gives such a field a new instance.
			if (value == null) return null;
			if (value is Object o)
			{
				if (!o) return null;
				return map.TryGetValue(o, out Object mapped) ? mapped : o;
			}
			if (type.IsPrimitive || type.IsEnum || value is string) return value;
			if (value is Array array)
			{
				Type element = type.GetElementType();
				Array copy = Array.CreateInstance(element, array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), element, map, depth), i);
				return copy;
			}
			if (value is IList list && type.IsGenericType)
			{
				Type element = type.GetGenericArguments()[0];
				IList copy = (IList)Activator.CreateInstance(type);
				foreach (object item in list) copy.Add(CopyValue(item, element, map, depth));
				return copy;
			}
			if (type.IsValueType && type.Namespace == "UnityEngine") return value;
			if (depth >= 10) return null;
			// The copy takes the value's runtime type, so a field holding a derived class keeps
			// that class. Unity's plain serialization rebuilds such a value as the field's
			// declared type.
			object inst = Activator.CreateInstance(value.GetType());
			CopyFields(value, inst, map, depth + 1);
			return inst;
		}
	}
}
