// Stand-in for Unity's scene files: reads the plain list Scenes/NAME.txt.
// One object a line, children indented by two spaces: `name [object settings] [Script [its settings]]...`
// (a name with spaces is quoted).
// Object settings: tag=T, pos=x,y,z, rot=x,y,z (euler), scale=x,y,z, active=false. A script's
// settings set its fields or properties: whole numbers, true/false, enum names, x,y,z vectors,
// x,y,width,height rectangles, "quoted text", and other objects by name or path. `include PART`
// inserts Scenes/PART.txt at that depth; a line starting with # is a comment. A script's public
// object fields that are left empty take the nearest object of the same name, as the inspector
// would have linked them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	static class SceneList
	{
		class Setting { public object target; public string key, value; }

		static IEnumerable<KeyValuePair<int, string>> Lines(string name, int depth)
		{
			string file = Path.Combine(Player.ProjectRoot, "Scenes", name + ".txt");
			if (!File.Exists(file)) throw new FileNotFoundException("no scene list " + file);
			foreach (string raw in File.ReadAllLines(file))
			{
				string line = raw.TrimEnd();
				string body = line.TrimStart();
				if (body.Length == 0 || body.StartsWith("#")) continue;
				int d = depth + (line.Length - body.Length) / 2;
				if (body.StartsWith("include "))
					foreach (KeyValuePair<int, string> l in Lines(body.Substring(8).Trim(), d)) yield return l;
				else
					yield return new KeyValuePair<int, string>(d, body);
			}
		}

		static List<string> Tokens(string line)
		{
			return Regex.Matches(line, "[^\\s\"]*\"[^\"]*\"|\\S+").Cast<Match>().Select(m => m.Value).ToList();
		}

		public static List<GameObject> Build(string name)
		{
			List<GameObject> built = new List<GameObject>();
			List<Setting> settings = new List<Setting>();
			List<GameObject> stack = new List<GameObject>();
			foreach (KeyValuePair<int, string> line in Lines(name, 0))
			{
				List<string> tokens = Tokens(line.Value);
				GameObject g = new GameObject(tokens[0].Trim('"'));
				if (line.Key > 0)
				{
					g.transform.parent = stack[line.Key - 1].transform;
				}
				if (stack.Count > line.Key) stack.RemoveRange(line.Key, stack.Count - line.Key);
				stack.Add(g);
				built.Add(g);
				object target = g;
				foreach (string token in tokens.Skip(1))
				{
					int eq = token.IndexOf('=');
					if (eq < 0) target = Player.Attach(g, Player.FindType(token));
					else settings.Add(new Setting { target = target, key = token.Substring(0, eq), value = token.Substring(eq + 1).Trim('"') });
				}
			}
			foreach (Setting s in settings) Apply(s);
			foreach (GameObject g in built)
				foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour) LinkByName(c);
			return built;
		}

		static void Apply(Setting s)
		{
			GameObject g = s.target as GameObject;
			if (g != null)
			{
				switch (s.key)
				{
					case "tag": g.tag = s.value; return;
					case "pos": g.transform.localPosition = (Vector3)Parse(typeof(Vector3), s.value, g); return;
					case "rot": g.transform.localEulerAngles = (Vector3)Parse(typeof(Vector3), s.value, g); return;
					case "scale": g.transform.localScale = (Vector3)Parse(typeof(Vector3), s.value, g); return;
					case "active": g.activeSelf = bool.Parse(s.value); return;
				}
				throw new ArgumentException("unknown object setting " + s.key + " on " + g.name);
			}
			Component c = (Component)s.target;
			FieldInfo f = c.GetType().GetField(s.key, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
			PropertyInfo p = f == null ? c.GetType().GetProperty(s.key, BindingFlags.Instance | BindingFlags.Public) : null;
			if (f == null && p == null) throw new ArgumentException("no member " + s.key + " on " + c.GetType().Name + " of " + c.name);
			Type type = f != null ? f.FieldType : p.PropertyType;
			object value = Parse(type, s.value, c.gameObject);
			if (f != null) f.SetValue(c, value); else p.SetValue(c, value);
		}

		static object Parse(Type type, string v, GameObject near)
		{
			CultureInfo inv = CultureInfo.InvariantCulture;
			if (type == typeof(string)) return v;
			if (type == typeof(bool)) return bool.Parse(v);
			if (type == typeof(int)) return int.Parse(v, inv);
			if (type.IsEnum) return Enum.Parse(type, v);
			float[] n = type == typeof(Vector3) || type == typeof(Rect) ? v.Split(',').Select(x => float.Parse(x, inv)).ToArray() : null;
			if (type == typeof(Vector3)) return new Vector3(n[0], n[1], n[2]);
			if (type == typeof(Rect)) return new Rect(n[0], n[1], n[2], n[3]);
			if (typeof(Object).IsAssignableFrom(type))
			{
				Transform t = v.Contains("/") ? Player.FindPath(v) : Nearest(near.transform, v);
				if (t == null) throw new ArgumentException("no object " + v + " for " + near.name);
				return AsType(t, type);
			}
			throw new ArgumentException("cannot set a " + type.Name + " from the scene list");
		}

		static object AsType(Transform t, Type type)
		{
			if (type == typeof(GameObject)) return t.gameObject;
			if (type == typeof(Transform)) return t;
			return t.gameObject.GetComponent(type);
		}

		/// <summary>The object of that name closest to `from`: in its own subtree first, then its parents' subtrees.</summary>
		static Transform Nearest(Transform from, string name)
		{
			for (Transform scope = from; scope != null; scope = scope.parent)
			{
				Transform t = Search(scope, name);
				if (t != null) return t;
			}
			Transform found = Player.FindPath(name);
			return found;
		}

		static Transform Search(Transform t, string name)
		{
			if (t.name == name) return t;
			foreach (Transform c in t.children)
			{
				Transform r = Search(c, name);
				if (r != null) return r;
			}
			return null;
		}

		static void LinkByName(Component c)
		{
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (!typeof(Object).IsAssignableFrom(f.FieldType) || f.GetValue(c) as Object != null) continue;
				Transform t = Nearest(c.transform, f.Name);
				object value = t == null ? null : AsType(t, f.FieldType);
				if (value != null) f.SetValue(c, value);
			}
		}
	}
}
