using System.Collections;
using System.Collections.Generic;
using FileHelpers;
using UnityEngine;

namespace GFramework
{
    /// <summary>
    /// A config table of T records read by FileHelpers, so T's attributes decide the delimiter and
    /// which lines are skipped. A load replaces the rows, or adds to them between BeginLoadAppend and
    /// EndLoadAppend; OnDataLoaded runs after each load.
    /// </summary>
    public class GConfigDataTable<T> : IConfigDataTable where T : class
    {
        private readonly string name;
        private readonly List<T> records = new List<T>();
        private readonly Dictionary<string, IDictionary> indexes = new Dictionary<string, IDictionary>();
        private bool appending;

        public GConfigDataTable(string name)
        {
            this.name = name;
        }

        public int count
        {
            get { return records.Count; }
        }

        public string GetName()
        {
            return name;
        }

        public void BeginLoadAppend()
        {
            appending = true;
        }

        public void EndLoadAppend()
        {
            appending = false;
        }

        public void LoadFromString(string content)
        {
            if (!appending)
            {
                records.Clear();
            }
            records.AddRange(new FileHelperEngine<T>().ReadString(content));
            OnDataLoaded();
        }

        public void LoadFromAsset(TextAsset asset)
        {
            LoadFromString(asset.text);
        }

        public void LoadFromAssetPath(string assetPath)
        {
            LoadFromAsset(Resources.Load(assetPath) as TextAsset);
        }

        public void Clear()
        {
            records.Clear();
            indexes.Clear();
        }

        protected virtual void OnDataLoaded()
        {
        }

        /// <summary>
        /// Indexes the rows by the value of the named public field; a later row wins a repeated key.
        /// </summary>
        protected void RebuildIndexField<K>(string field)
        {
            System.Reflection.FieldInfo info = typeof(T).GetField(field);
            Dictionary<K, T> index = new Dictionary<K, T>();
            foreach (T record in records)
            {
                index[(K)info.GetValue(record)] = record;
            }
            indexes[field] = index;
        }

        /// <summary>
        /// The row whose indexed field holds key, or null.
        /// </summary>
        protected T FindRecordByIndex<K>(string field, K key)
        {
            IDictionary index;
            T record = null;
            if (indexes.TryGetValue(field, out index))
            {
                ((Dictionary<K, T>)index).TryGetValue(key, out record);
            }
            return record;
        }
    }
}
