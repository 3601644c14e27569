// Stand-in for Unity's scene and prefab files (not Unity API): reads the plain-text layout format of the project's
// scenes (Assets/Scenes/<Name>.layout) and prefabs (Assets/Resources/<path>.layout and bundle folders).
//   name-or-"quoted name" Component Component(field=value, ...)   one object a line, two spaces per level of
//   -name ...                                                      indentation, a leading '-' marks it inactive
// Values: numbers, "strings", true/false/null, enum identifiers, (a, b[, c[, d]]) tuples, [lists], {objects},
// @path references into the same layout, $path Resources.Load references.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    internal static class Layout
    {
        sealed class ObjNode
        {
            public string Name;
            public bool Active = true;
            public readonly List<CompNode> Components = new List<CompNode>();
            public readonly List<ObjNode> Children = new List<ObjNode>();
        }

        sealed class CompNode
        {
            public string TypeName;
            public int Line;
            public readonly List<KeyValuePair<string, Val>> Fields = new List<KeyValuePair<string, Val>>();
        }

        enum Kind { Number, String, Bool, Null, Ident, Tuple, List, Object, Ref, Resource }

        sealed class Val
        {
            public Kind Kind;
            public string Text;                  // number text, string, identifier, path
            public bool Bool;
            public double[] Numbers;             // tuple
            public List<Val> Items;              // list
            public List<KeyValuePair<string, Val>> Fields;   // object
        }

        sealed class Build
        {
            public string File;
            public readonly List<GameObject> Roots = new List<GameObject>();
            public readonly List<KeyValuePair<Component, CompNode>> Pending = new List<KeyValuePair<Component, CompNode>>();
            public readonly HashSet<Component> Claimed = new HashSet<Component>();
        }

        // The scene's root objects, in the scene; Awake and OnEnable run on the active ones once all fields are set.
        internal static void BuildScene(string file)
        {
            Construct(file, Parse(file), true);
        }

        // A prefab: the first root object, outside the scene (no callbacks), named after the asset.
        internal static GameObject LoadPrefab(string file, string assetName)
        {
            List<ObjNode> nodes = Parse(file);
            if (nodes.Count == 0)
            {
                Debug.LogError("layout " + file + ": no object");
                return null;
            }
            if (nodes.Count > 1) Debug.LogWarning("layout " + file + ": a prefab has one root object; the others are ignored");
            GameObject root = Construct(file, nodes, false).Roots[0];
            root.m_Name = assetName;
            return root;
        }

        static Build Construct(string file, List<ObjNode> nodes, bool inScene)
        {
            Build build = new Build();
            build.File = file;
            Engine.BeginSuspend();
            try
            {
                foreach (ObjNode node in nodes) build.Roots.Add(CreateObject(build, node, null, inScene));
                foreach (KeyValuePair<Component, CompNode> pair in build.Pending) SetFields(build, pair.Key, pair.Value);
            }
            finally
            {
                Engine.EndSuspend();
            }
            return build;
        }

        static GameObject CreateObject(Build build, ObjNode node, Transform parent, bool inScene)
        {
            GameObject go = new GameObject(node.Name, inScene);
            go.m_ActiveSelf = node.Active;
            if (parent != null)
            {
                go.m_Transform.m_Parent = parent;
                parent.m_Children.Add(go.m_Transform);
            }
            foreach (CompNode comp in node.Components)
            {
                Type type = Engine.ResolveType(comp.TypeName);
                if (type == null || !typeof(Component).IsAssignableFrom(type))
                {
                    Debug.LogError(Where(build, comp.Line) + "unknown component type '" + comp.TypeName + "'");
                    continue;
                }
                Component c = null;
                foreach (Component existing in go.m_Components)
                {
                    if (existing.GetType() == type && !build.Claimed.Contains(existing)) { c = existing; break; }
                }
                if (c == null) c = Engine.AddComponent(go, type);
                if (c == null) continue;
                build.Claimed.Add(c);
                build.Pending.Add(new KeyValuePair<Component, CompNode>(c, comp));
            }
            foreach (ObjNode child in node.Children) CreateObject(build, child, go.m_Transform, inScene);
            return go;
        }

        static string Where(Build build, int line) { return "layout " + build.File + ":" + line + ": "; }

        // ---- setting fields ----

        static void SetFields(Build build, object target, CompNode comp)
        {
            SetFields(build, target, comp.Fields, comp.Line);
        }

        static void SetFields(Build build, object target, List<KeyValuePair<string, Val>> fields, int line)
        {
            foreach (KeyValuePair<string, Val> pair in fields)
            {
                MemberInfo member = FindMember(target.GetType(), pair.Key);
                if (member == null)
                {
                    Debug.LogError(Where(build, line) + target.GetType().Name + " has no field or settable property '" + pair.Key + "'");
                    continue;
                }
                FieldInfo field = member as FieldInfo;
                PropertyInfo property = member as PropertyInfo;
                Type type = field != null ? field.FieldType : property.PropertyType;
                object value;
                string error;
                if (!Convert(build, pair.Value, type, line, out value, out error))
                {
                    Debug.LogError(Where(build, line) + target.GetType().Name + "." + pair.Key + ": " + error);
                    continue;
                }
                try
                {
                    if (field != null) field.SetValue(target, value);
                    else property.SetValue(target, value);
                }
                catch (TargetInvocationException e)
                {
                    Simulation.LogException(e.InnerException ?? e);
                }
            }
        }

        // Public fields, non-public [SerializeField] fields, properties with a setter.
        static MemberInfo FindMember(Type type, string name)
        {
            const BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, flags);
                if (f != null && (f.IsPublic || f.IsDefined(typeof(SerializeField), false))) return f;
                PropertyInfo p = t.GetProperty(name, flags);
                // Properties with a setter are set here as well, unlike Unity's serializer, which
                // stores only fields (public or [SerializeField]) and runs no property setters
                // when it loads a scene or prefab.
                if (p != null && p.SetMethod != null && p.GetIndexParameters().Length == 0) return p;
            }
            return null;
        }

        static bool Convert(Build build, Val v, Type type, int line, out object value, out string error)
        {
            value = null;
            error = null;
            switch (v.Kind)
            {
                case Kind.Null:
                    if (type.IsValueType) { error = "null for a " + type.Name; return false; }
                    return true;
                case Kind.Bool:
                    if (type == typeof(bool)) { value = v.Bool; return true; }
                    break;
                case Kind.String:
                    if (type == typeof(string)) { value = v.Text; return true; }
                    break;
                case Kind.Ident:
                    if (type.IsEnum) return ParseEnum(type, v.Text, out value, out error);
                    break;
                case Kind.Number:
                    return ConvertNumber(v.Text, type, out value, out error);
                case Kind.Tuple:
                    return ConvertTuple(v.Numbers, type, out value, out error);
                case Kind.List:
                    return ConvertList(build, v, type, line, out value, out error);
                case Kind.Object:
                    if (typeof(Object).IsAssignableFrom(type) || type.IsAbstract || type.IsInterface || type == typeof(string)) break;
                    object instance;
                    // Any class or struct that Activator can create is filled from an {object}
                    // value here, whether or not it is marked [Serializable], unlike Unity, which
                    // serializes a nested class or struct only when it carries [Serializable].
                    try { instance = Activator.CreateInstance(type, true); }
                    catch (Exception e) { error = "can't create a " + type.Name + ": " + e.Message; return false; }
                    SetFields(build, instance, v.Fields, line);
                    value = instance;
                    return true;
                case Kind.Ref:
                    GameObject target = FindInLayout(build, v.Text);
                    if (target == null) { error = "no object '" + v.Text + "' in this layout"; return false; }
                    return ConvertObject(target, type, out value, out error);
                case Kind.Resource:
                    Object asset = Resources.Load(v.Text);
                    if (asset == null) { error = "no resource '" + v.Text + "'"; return false; }
                    return ConvertObject(asset, type, out value, out error);
            }
            error = "a " + v.Kind.ToString().ToLowerInvariant() + " value doesn't fit a " + type.Name;
            return false;
        }

        static bool ParseEnum(Type type, string text, out object value, out string error)
        {
            value = null;
            error = null;
            try
            {
                value = Enum.Parse(type, text);
                return true;
            }
            catch (ArgumentException)
            {
                error = "'" + text + "' is not a member of " + type.Name;
                return false;
            }
        }

        // The number kinds that layouts set: float, int and uint.
        static bool ConvertNumber(string text, Type type, out object value, out string error)
        {
            value = null;
            error = null;
            CultureInfo inv = CultureInfo.InvariantCulture;
            try
            {
                if (type == typeof(float)) value = float.Parse(text, NumberStyles.Float, inv);
                else if (type == typeof(int)) value = int.Parse(text, NumberStyles.AllowLeadingSign, inv);
                else if (type == typeof(uint)) value = uint.Parse(text, NumberStyles.AllowLeadingSign, inv);
                else { error = "a number doesn't fit a " + type.Name; return false; }
            }
            catch (FormatException)
            {
                error = text + " is not a whole number for a " + type.Name;
                return false;
            }
            catch (OverflowException)
            {
                error = text + " is out of range for a " + type.Name;
                return false;
            }
            return true;
        }

        // (x, y[, z]) for a Vector3; (x, y, z, w) for a Vector4, (r, g, b, a) for a Color, (x, y, width, height) for a
        // Rect.
        static bool ConvertTuple(double[] n, Type type, out object value, out string error)
        {
            value = null;
            error = null;
            float a = (float)n[0], b = (float)n[1];
            float c = n.Length > 2 ? (float)n[2] : 0f, d = n.Length > 3 ? (float)n[3] : 0f;
            // Only Vector3, Vector4, Color and Rect take a tuple; a Vector2 or Quaternion field
            // gets an error here, unlike Unity, which serializes both.
            if (type == typeof(Vector3) && n.Length <= 3) value = new Vector3(a, b, c);
            else if (type == typeof(Vector4) && n.Length == 4) value = new Vector4(a, b, c, d);
            else if (type == typeof(Color) && n.Length == 4) value = new Color(a, b, c, d);
            else if (type == typeof(Rect) && n.Length == 4) value = new Rect(a, b, c, d);
            else
            {
                error = "a tuple of " + n.Length + " numbers doesn't fit a " + type.Name;
                return false;
            }
            return true;
        }

        static bool ConvertList(Build build, Val v, Type type, int line, out object value, out string error)
        {
            value = null;
            error = null;
            // Only List<T> takes a list value; an array field such as int[] gets an error here,
            // unlike Unity, which serializes arrays of serializable element types as well.
            if (!type.IsGenericType || type.GetGenericTypeDefinition() != typeof(List<>))
            {
                error = "a list doesn't fit a " + type.Name;
                return false;
            }
            IList list = (IList)Activator.CreateInstance(type);
            foreach (Val item in v.Items)
            {
                object converted;
                if (!Convert(build, item, type.GetGenericArguments()[0], line, out converted, out error)) return false;
                list.Add(converted);
            }
            value = list;
            return true;
        }

        // A GameObject, its Transform or one of its components, as the field's type asks.
        static bool ConvertObject(Object o, Type type, out object value, out string error)
        {
            value = null;
            error = null;
            if (type.IsInstanceOfType(o)) { value = o; return true; }
            GameObject go = o as GameObject;
            if (go != null && typeof(Component).IsAssignableFrom(type))
            {
                Component c = go.GetComponent(type);
                if (c == null) { error = "'" + go.name + "' has no " + type.Name; return false; }
                value = c;
                return true;
            }
            error = "a " + o.GetType().Name + " doesn't fit a " + type.Name;
            return false;
        }

        // "Root/Child/..." from the layout's root objects.
        static GameObject FindInLayout(Build build, string path)
        {
            string[] parts = path.Split(new[] { '/' }, 2);
            foreach (GameObject root in build.Roots)
            {
                if (root.m_Name != parts[0]) continue;
                if (parts.Length == 1) return root;
                Transform t = root.m_Transform.Find(parts[1]);
                if (t != null) return t.m_GameObject;
            }
            return null;
        }

        // ---- parsing ----

        static List<ObjNode> Parse(string file)
        {
            List<ObjNode> roots = new List<ObjNode>();
            List<ObjNode> stack = new List<ObjNode>();
            string[] lines = File.ReadAllLines(file, Encoding.UTF8);
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].TrimEnd();
                string trimmed = line.TrimStart(' ');
                if (trimmed.Length == 0 || trimmed[0] == '#') continue;
                Reader r = new Reader(line, file, i + 1);
                int indent = line.Length - trimmed.Length;
                if (trimmed[0] == '\t') throw r.Error("indent with spaces, not tabs");
                if (indent % 2 != 0) throw r.Error("indentation is two spaces per level");
                int depth = indent / 2;
                if (depth > stack.Count) throw r.Error("indented more than one level below the object above");
                r.Pos = indent;
                ObjNode node = r.ReadObject();
                if (depth == 0) roots.Add(node);
                else stack[depth - 1].Children.Add(node);
                stack.RemoveRange(depth, stack.Count - depth);
                stack.Add(node);
            }
            return roots;
        }

        sealed class Reader
        {
            readonly string s;
            readonly string file;
            readonly int line;
            public int Pos;

            public Reader(string text, string file, int line) { s = text; this.file = file; this.line = line; }

            public FormatException Error(string message)
            {
                return new FormatException("layout " + file + ":" + line + ":" + (Pos + 1) + ": " + message);
            }

            bool End { get { return Pos >= s.Length; } }
            char Peek { get { return Pos < s.Length ? s[Pos] : '\0'; } }

            void SkipSpaces() { while (!End && char.IsWhiteSpace(s[Pos])) Pos++; }

            void Expect(char c)
            {
                SkipSpaces();
                if (Peek != c) throw Error("'" + c + "' expected");
                Pos++;
            }

            public ObjNode ReadObject()
            {
                ObjNode node = new ObjNode();
                if (Peek == '-') { node.Active = false; Pos++; }
                if (Peek == '"') node.Name = ReadString();
                else
                {
                    int start = Pos;
                    while (!End && !char.IsWhiteSpace(s[Pos])) Pos++;
                    node.Name = s.Substring(start, Pos - start);
                }
                if (node.Name.Length == 0) throw Error("object name expected");
                while (true)
                {
                    SkipSpaces();
                    if (End) break;
                    CompNode comp = new CompNode();
                    comp.Line = line;
                    comp.TypeName = ReadIdent();
                    SkipSpaces();
                    if (Peek == '(')
                    {
                        Pos++;
                        comp.Fields.AddRange(ReadFields(')'));
                    }
                    node.Components.Add(comp);
                }
                return node;
            }

            // field=value pairs up to the closing character (which is consumed).
            List<KeyValuePair<string, Val>> ReadFields(char close)
            {
                List<KeyValuePair<string, Val>> fields = new List<KeyValuePair<string, Val>>();
                SkipSpaces();
                if (Peek == close) { Pos++; return fields; }
                while (true)
                {
                    SkipSpaces();
                    string name = ReadIdent();
                    Expect('=');
                    SkipSpaces();
                    fields.Add(new KeyValuePair<string, Val>(name, ReadValue()));
                    SkipSpaces();
                    if (Peek == ',') { Pos++; continue; }
                    if (Peek == close) { Pos++; return fields; }
                    throw Error("',' or '" + close + "' expected");
                }
            }

            string ReadIdent()
            {
                int start = Pos;
                while (!End && (char.IsLetterOrDigit(s[Pos]) || s[Pos] == '_' || s[Pos] == '.')) Pos++;
                if (Pos == start) throw Error("name expected");
                return s.Substring(start, Pos - start);
            }

            Val ReadValue()
            {
                char c = Peek;
                if (c == '"') return new Val { Kind = Kind.String, Text = ReadString() };
                if (c == '(')
                {
                    Pos++;
                    List<double> numbers = new List<double>();
                    while (true)
                    {
                        SkipSpaces();
                        numbers.Add(double.Parse(ReadNumber(), NumberStyles.Float, CultureInfo.InvariantCulture));
                        SkipSpaces();
                        if (Peek == ',') { Pos++; continue; }
                        if (Peek == ')') { Pos++; break; }
                        throw Error("',' or ')' expected");
                    }
                    if (numbers.Count < 2 || numbers.Count > 4) throw Error("a tuple has 2 to 4 numbers");
                    return new Val { Kind = Kind.Tuple, Numbers = numbers.ToArray() };
                }
                if (c == '[')
                {
                    Pos++;
                    List<Val> items = new List<Val>();
                    SkipSpaces();
                    if (Peek == ']') { Pos++; return new Val { Kind = Kind.List, Items = items }; }
                    while (true)
                    {
                        SkipSpaces();
                        items.Add(ReadValue());
                        SkipSpaces();
                        if (Peek == ',') { Pos++; continue; }
                        if (Peek == ']') { Pos++; break; }
                        throw Error("',' or ']' expected");
                    }
                    return new Val { Kind = Kind.List, Items = items };
                }
                if (c == '{')
                {
                    Pos++;
                    return new Val { Kind = Kind.Object, Fields = ReadFields('}') };
                }
                if (c == '@' || c == '$')
                {
                    Pos++;
                    string path;
                    if (Peek == '"') path = ReadString();
                    else
                    {
                        int start = Pos;
                        while (!End && !char.IsWhiteSpace(s[Pos]) && ",)]}".IndexOf(s[Pos]) < 0) Pos++;
                        path = s.Substring(start, Pos - start);
                    }
                    if (path.Length == 0) throw Error("path expected");
                    return new Val { Kind = c == '@' ? Kind.Ref : Kind.Resource, Text = path };
                }
                if (char.IsDigit(c) || c == '-' || c == '.') return new Val { Kind = Kind.Number, Text = ReadNumber() };
                if (char.IsLetter(c) || c == '_')
                {
                    string ident = ReadIdent();
                    if (ident == "true") return new Val { Kind = Kind.Bool, Bool = true };
                    if (ident == "false") return new Val { Kind = Kind.Bool, Bool = false };
                    if (ident == "null") return new Val { Kind = Kind.Null };
                    return new Val { Kind = Kind.Ident, Text = ident };
                }
                throw Error("value expected");
            }

            // [-]digits[.digits]
            string ReadNumber()
            {
                int start = Pos;
                if (Peek == '-') Pos++;
                while (!End && char.IsDigit(s[Pos])) Pos++;
                if (Peek == '.') { Pos++; while (!End && char.IsDigit(s[Pos])) Pos++; }
                string text = s.Substring(start, Pos - start);
                double ignored;
                if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out ignored)) throw Error("number expected");
                return text;
            }

            string ReadString()
            {
                Pos++;
                StringBuilder sb = new StringBuilder();
                while (true)
                {
                    if (End) throw Error("unterminated string");
                    char c = s[Pos++];
                    if (c == '"') return sb.ToString();
                    if (c != '\\') { sb.Append(c); continue; }
                    if (End) throw Error("unterminated string");
                    char e = s[Pos++];
                    switch (e)
                    {
                        case 'n': sb.Append('\n'); break;
                        case '"': sb.Append('"'); break;
                        case '\\': sb.Append('\\'); break;
                        default: throw Error("unknown escape \\" + e);
                    }
                }
            }
        }
    }
}
