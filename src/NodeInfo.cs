/*
 * Stores tree-node settings in NodeInfo and a list of keyword strings in KeywordList, which can be
 * written to and read from a file with BinaryFormatter. Savekey passes the inner List<string> to
 * SaveIndexItems, so LoadIndexItems on that file returns a List<string>, not a KeywordList, and
 * the caller must cast it. Loading goes through RestrictedBinder, which limits the types the
 * stream may name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using MiraiDiary.Properties;

namespace MiraiDiary
{ 
    public class NodeInfo
    {
        /// <summary>
        /// Defaults for a new node: type is the text "null", not a null reference, while indexlist
        /// is a real null.
        /// </summary>
        public NodeInfo()
        {
            type      = "null"     ;
            name      = "new name" ;
            indexlist = null       ;
            image     = 0          ;
            expand    = false      ;
        }

        /// <summary>
        /// Each field is public and also wrapped by a property, so both routes read and write the
        /// same value.
        /// </summary>
        public string type;
        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        public string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string indexlist;
        public string Indexlist
        {
            get { return indexlist; }
            set { indexlist = value; }
        }

        public int image;
        public int Image
        {
            get { return image; }
            set { image = value; }
        }

        public bool expand;
        public bool Expand
        {
            get { return expand; }
            set { expand = value; }
        }

    }


   [Serializable]
    public class KeywordList
    {
        
        private List<string> keywords ;

         //初始化数组
        public KeywordList()
        {
            keywords = new List<string>();
        }

         //添加
        public void addKeyword(string item)
        {
            keywords.Add(item);
        }

         //清空
        public void clearKeywords()
        {
            keywords.Clear();
        }

         //获取
        public string item(int i)
        {
            // An index outside 0..Count-1 throws from the list indexer; a stored null comes back
            // as null either way.
            if (keywords[i] != null)
                return keywords[i];
            return null;
        }

        public void DeleteItem(int num)
        {
            // Later items shift down by one, so indexes a caller holds move after a delete.
            keywords.RemoveAt(num);
        }

         //清空数组
        public void Remove()
        {
            while (keywords.Count > 0)
            {
                keywords.RemoveAt(0);
            }
        }
         //获取数组数量
        public int count()
        {
            if (keywords == null)
            {
                return 0;
            }
            return keywords.Count;
        }

        public void Savekey(string path)
        {
            KeywordList. SaveIndexItems(keywords, path);
        }

        //把数据保存到文件中
        public static void SaveIndexItems(object obj, string path)
        {
            // FileMode.Create truncates an existing file, so each save fully replaces the old
            // contents.
            FileStream fs = new FileStream (path, FileMode.Create, FileAccess.Write);
            BinaryFormatter bf = new BinaryFormatter ();
            bf.Serialize(fs, obj);
            fs.Close();
        }

        //把数据从文件中读入内存
        public static object LoadIndexItems(string path)
        {
            FileStream fs = new FileStream (path, FileMode.Open, FileAccess.Read);
            BinaryFormatter bf = new BinaryFormatter ();
            // Set before Deserialize so that every type named in the stream passes through the
            // binder.
            bf.Binder = new RestrictedBinder();
            object obj;
            using (fs) obj = bf.Deserialize(fs);
            return obj;
        }

        private sealed class RestrictedBinder : SerializationBinder
        {
            /// <summary>
            /// Assemblies are compared by simple name only, ignoring version. Returning null lets
            /// the formatter resolve the type as usual; any other assembly, or an mscorlib type
            /// outside System.Collections.Generic and System.String, throws and stops the load.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                string ownAssembly = typeof(KeywordList).Assembly.GetName().Name;
                string assembly = new AssemblyName(assemblyName).Name;
                if (assembly == ownAssembly)
                    return null;
                if (assembly == "mscorlib"
                    && (typeName.StartsWith("System.Collections.Generic.") || typeName == "System.String"))
                    return null;
                throw new SerializationException("Type not allowed: " + typeName);
            }
        }
    }
} 
