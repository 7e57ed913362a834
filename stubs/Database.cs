/*
 * Stand-in for the host CAD program's database API: a small model of elements read from a text
 * file, one element a line as "TYPE NAME OWNER" (the first line is the root and has no owner),
 * with element types, names, owners, the current element and a type-filtered walk of the tree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Aveva.PDMS.Database.Filters;
using Aveva.Pdms.Shared;

namespace Aveva.Pdms.Database
{
    public class DbElementType
    {
        /// <summary>
        /// Only these eleven element types exist in this stub, while the real database defines many
        /// more.
        /// </summary>
        private static readonly List<DbElementType> all = new List<DbElementType>
        {
            new DbElementType("WORLD", "World"), new DbElementType("SITE", "Site"),
            new DbElementType("ZONE", "Zone"), new DbElementType("PIPE", "Pipe"),
            new DbElementType("BRANCH", "Branch"), new DbElementType("EQUIPMENT", "Equipment"),
            new DbElementType("NOZZLE", "Nozzle"), new DbElementType("VALVE", "Valve"),
            new DbElementType("INSTRUMENT", "Instrument"),
            new DbElementType("SPCOMPONENT", "Specification component"),
            new DbElementType("SCOMPONENT", "Catalogue component"),
        };

        public string Name { get; }
        public string Description { get; }

        private DbElementType(string name, string description)
        {
            Name = name;
            Description = description;
        }

        public static DbElementType[] GetAllElementTypes() { return all.ToArray(); }

        public static DbElementType GetElementType(string name) { return all.Find(t => t.Name == name); }
    }

    public static class DbElementTypeInstance
    {
        public static readonly DbElementType PIPE = DbElementType.GetElementType("PIPE");
    }

    public enum DbAttribute { NAME }

    public static class DbAttributeInstance
    {
        public const DbAttribute NAME = DbAttribute.NAME;
    }

    public class DbElement
    {
        private static readonly DbElement invalid = new DbElement(null, "", null);
        private static Dictionary<string, DbElement> byName = new Dictionary<string, DbElement>();

        internal readonly List<DbElement> Members = new List<DbElement>();
        internal string Name;
        public DbElementType ElementType { get; }
        public DbElement Owner { get; }
        public bool IsValid { get { return this != invalid; } }

        private DbElement(DbElementType type, string name, DbElement owner)
        {
            ElementType = type;
            Name = name;
            Owner = owner ?? invalid;
        }

        public static DbElement GetElement(string name)
        {
            DbElement element;
            return byName.TryGetValue(name, out element) ? element : invalid;
        }

        public string GetAsString(DbAttribute attribute) { return Name; }

        /// <summary>The element and every element below it, depth first in model order.</summary>
        internal IEnumerable<DbElement> SelfAndBelow()
        {
            yield return this;
            foreach (DbElement member in Members)
                foreach (DbElement below in member.SelfAndBelow())
                    yield return below;
        }

        /// <summary>Moves the element to a new name; the caller checks that the name is free.</summary>
        internal void SetName(string name)
        {
            byName.Remove(Name);
            Name = name;
            byName.Add(name, this);
        }

        /// <summary>Reads a model file and makes its root the current element.</summary>
        public static void LoadModel(string path)
        {
            byName = new Dictionary<string, DbElement>();
            DbElement root = null;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0) continue;
                DbElementType type = DbElementType.GetElementType(words[0]);
                DbElement owner = root == null ? null : GetElement(words.Length > 2 ? words[2] : "");
                if (type == null || words.Length != (root == null ? 2 : 3) || !words[1].StartsWith("/")
                    || byName.ContainsKey(words[1]) || (owner != null && !owner.IsValid))
                    throw new InvalidDataException(path + ": bad line: " + line);
                DbElement element = new DbElement(type, words[1], owner);
                byName.Add(element.Name, element);
                if (owner == null) root = element; else owner.Members.Add(element);
            }
            CurrentElement.Element = root ?? invalid;
        }
    }

    /// <summary>The root and every element below it that passes the filter, depth first.</summary>
    public class DBElementCollection : IEnumerable<DbElement>
    {
        private readonly DbElement root;
        private readonly TypeFilter filter;

        public DBElementCollection(DbElement root, TypeFilter filter)
        {
            this.root = root;
            this.filter = filter;
        }

        public IEnumerator<DbElement> GetEnumerator() { return root.SelfAndBelow().Where(filter.Passes).GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}

namespace Aveva.PDMS.Database.Filters
{
    using Aveva.Pdms.Database;

    public class TypeFilter
    {
        private readonly DbElementType type;
        public TypeFilter(DbElementType type) { this.type = type; }
        public bool Passes(DbElement element) { return element.ElementType == type; }
    }
}

namespace Aveva.Pdms.Shared
{
    using Aveva.Pdms.Database;

    public static class CurrentElement
    {
        public static DbElement Element { get; set; }
    }
}
