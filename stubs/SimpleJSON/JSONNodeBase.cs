// Working replacement of SimpleJSON (written from the callers in src/): the JSON tree, parser and writer that both copies (I2.Loc.SimpleJSON and the unqualified one) share.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SimpleJSON
{
    // N is the copy's JSONNode (also the class of strings, numbers, booleans and null), A its
    // JSONArray and O its JSONObject. A key or index that is not there gives a node that compares
    // equal to null, with Value "" and AsInt 0.
    public abstract class JSONNodeBase<N, A, O> : IEnumerable
        where N : JSONNodeBase<N, A, O>, new()
        where A : N, new()
        where O : N, new()
    {
        enum Kind
        {
            Missing,
            Null,
            String,
            Number,
            Bool,
            Array,
            Object
        }

        Kind m_Kind = Kind.Missing;
        string m_Text = "";
        List<N> m_Items;
        OrderedDictionary<string, N> m_Fields;

        static N Make(Kind kind, string text)
        {
            N node = kind == Kind.Array ? new A() : kind == Kind.Object ? new O() : new N();
            node.m_Kind = kind;
            node.m_Text = text;
            if (kind == Kind.Array)
                node.m_Items = new List<N>();
            if (kind == Kind.Object)
                node.m_Fields = new OrderedDictionary<string, N>();
            return node;
        }

        public N this[string aKey]
        {
            get => m_Fields != null && m_Fields.TryGetValue(aKey, out N value) ? value : Make(Kind.Missing, "");
            set
            {
                if (m_Fields != null)
                    m_Fields[aKey] = value ?? Make(Kind.Null, "null");
            }
        }

        public N this[int aIndex]
        {
            get
            {
                if (m_Items != null && aIndex >= 0 && aIndex < m_Items.Count)
                    return m_Items[aIndex];
                if (m_Fields != null && aIndex >= 0 && aIndex < m_Fields.Count)
                    return m_Fields.GetAt(aIndex).Value;
                return Make(Kind.Missing, "");
            }
        }

        // The text of a string, number or boolean; "null" for null; "" for arrays, objects and
        // missing nodes.
        public string Value => m_Kind == Kind.Array || m_Kind == Kind.Object ? "" : m_Text;

        public int Count => m_Items?.Count ?? m_Fields?.Count ?? 0;

        public int AsInt => double.TryParse(m_Text, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? (int)d : 0;

        public A AsArray => this as A;

        public O AsObject => this as O;

        public static N Parse(string aJSON)
        {
            if (string.IsNullOrWhiteSpace(aJSON))
                return null;
            int i = 0;
            N node;
            try
            {
                node = ParseValue(aJSON, ref i);
            }
            catch (FormatException) when (aJSON.TrimStart()[0] != '{' && aJSON.TrimStart()[0] != '[')
            {
                // Plain text, such as a request's error message, gives null as empty text does.
                return null;
            }
            SkipSpace(aJSON, ref i);
            if (i < aJSON.Length)
                throw Error(aJSON, i);
            return node;
        }

        // Arrays yield their elements, objects KeyValuePair<string, N>.
        public IEnumerator GetEnumerator()
        {
            if (m_Items != null)
                foreach (N item in m_Items)
                    yield return item;
            if (m_Fields != null)
                foreach (KeyValuePair<string, N> field in m_Fields)
                    yield return field;
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            Write(sb);
            return sb.ToString();
        }

        public static implicit operator string(JSONNodeBase<N, A, O> d) => d?.Value;

        // A missing node and a JSON null compare equal to null.
        public static bool operator ==(JSONNodeBase<N, A, O> a, object b)
        {
            if (ReferenceEquals(a, b))
                return true;
            bool aNull = a is null || a.m_Kind == Kind.Missing || a.m_Kind == Kind.Null;
            bool bNull = b is null || b is JSONNodeBase<N, A, O> n && (n.m_Kind == Kind.Missing || n.m_Kind == Kind.Null);
            return aNull && bNull;
        }

        public static bool operator !=(JSONNodeBase<N, A, O> a, object b) => !(a == b);

        public override bool Equals(object obj) => this == obj;

        public override int GetHashCode() => base.GetHashCode();

        void Write(StringBuilder sb)
        {
            switch (m_Kind)
            {
                case Kind.String:
                    WriteString(sb, m_Text);
                    break;
                case Kind.Array:
                    sb.Append('[');
                    for (int i = 0; i < m_Items.Count; i++)
                    {
                        if (i > 0)
                            sb.Append(',');
                        m_Items[i].Write(sb);
                    }
                    sb.Append(']');
                    break;
                case Kind.Object:
                    sb.Append('{');
                    bool first = true;
                    foreach (KeyValuePair<string, N> field in m_Fields)
                    {
                        if (!first)
                            sb.Append(',');
                        first = false;
                        WriteString(sb, field.Key);
                        sb.Append(':');
                        field.Value.Write(sb);
                    }
                    sb.Append('}');
                    break;
                default:
                    sb.Append(m_Text);
                    break;
            }
        }

        static void WriteString(StringBuilder sb, string s)
        {
            sb.Append('"');
            foreach (char c in s)
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    default:
                        if (c < ' ')
                            sb.Append("\\u").Append(((int)c).ToString("x4"));
                        else
                            sb.Append(c);
                        break;
                }
            sb.Append('"');
        }

        static N ParseValue(string s, ref int i)
        {
            SkipSpace(s, ref i);
            if (i >= s.Length)
                throw Error(s, i);
            char c = s[i];
            if (c == '{')
            {
                N obj = Make(Kind.Object, "");
                i++;
                SkipSpace(s, ref i);
                if (i < s.Length && s[i] == '}')
                {
                    i++;
                    return obj;
                }
                while (true)
                {
                    SkipSpace(s, ref i);
                    if (i >= s.Length || s[i] != '"')
                        throw Error(s, i);
                    string key = ParseString(s, ref i);
                    SkipSpace(s, ref i);
                    Expect(s, ref i, ':');
                    obj.m_Fields[key] = ParseValue(s, ref i);
                    SkipSpace(s, ref i);
                    if (i < s.Length && s[i] == ',')
                    {
                        i++;
                        continue;
                    }
                    Expect(s, ref i, '}');
                    return obj;
                }
            }
            if (c == '[')
            {
                N array = Make(Kind.Array, "");
                i++;
                SkipSpace(s, ref i);
                if (i < s.Length && s[i] == ']')
                {
                    i++;
                    return array;
                }
                while (true)
                {
                    array.m_Items.Add(ParseValue(s, ref i));
                    SkipSpace(s, ref i);
                    if (i < s.Length && s[i] == ',')
                    {
                        i++;
                        continue;
                    }
                    Expect(s, ref i, ']');
                    return array;
                }
            }
            if (c == '"')
                return Make(Kind.String, ParseString(s, ref i));
            int start = i;
            while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '-' || s[i] == '+' || s[i] == '.'))
                i++;
            string word = s.Substring(start, i - start);
            if (word == "true" || word == "false")
                return Make(Kind.Bool, word);
            if (word == "null")
                return Make(Kind.Null, word);
            // The number keeps its source text, so the Value of 1.50 is "1.50"; SimpleJSON stores
            // a double and gives "1.5".
            if (double.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out _))
                return Make(Kind.Number, word);
            // A bare word that is not true, false, null or a number throws FormatException here,
            // while SimpleJSON takes an unquoted word as a string node.
            throw Error(s, start);
        }

        static string ParseString(string s, ref int i)
        {
            var sb = new StringBuilder();
            for (i++; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '"')
                {
                    i++;
                    return sb.ToString();
                }
                if (c != '\\')
                {
                    sb.Append(c);
                    continue;
                }
                if (++i >= s.Length)
                    break;
                switch (s[i])
                {
                    case 'n': sb.Append('\n'); break;
                    case 'r': sb.Append('\r'); break;
                    case 't': sb.Append('\t'); break;
                    case 'b': sb.Append('\b'); break;
                    case 'f': sb.Append('\f'); break;
                    case 'u':
                        if (i + 4 >= s.Length)
                            throw Error(s, i);
                        sb.Append((char)int.Parse(s.Substring(i + 1, 4), NumberStyles.HexNumber));
                        i += 4;
                        break;
                    default: sb.Append(s[i]); break;
                }
            }
            throw Error(s, i);
        }

        static void SkipSpace(string s, ref int i)
        {
            while (i < s.Length && char.IsWhiteSpace(s[i]))
                i++;
        }

        static void Expect(string s, ref int i, char c)
        {
            if (i >= s.Length || s[i] != c)
                throw Error(s, i);
            i++;
        }

        static Exception Error(string s, int i) => new FormatException("JSON Parse: unexpected " +
            (i < s.Length ? "'" + s[i] + "'" : "end") + " at " + i);
    }
}
