using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using System.Collections;
using UnityEngine;
public static class ResourceLoader
{
    /// <summary>
    /// 資料的快取
    /// </summary>
    public class Cache<T>
    {
        /// <summary>
        /// Unlimit removes the cap. Otherwise Max limits the items pooled by CycleCache or the
        /// entries kept by ResourceCache.
        /// </summary>
        public bool Unlimit = false;
        public int Max = 100; 
    }
    /// <summary>
    /// 可自訂新增行為的快取
    /// cacheData<某型態>(建立函式)
    /// </summary>
    public class CycleCache<T> : Cache<T>
    {
        System.Func<T> CreateData;
        public CycleCache(System.Func<T> CreateDataIn)
        {
            CreateData = CreateDataIn;
        }

        Queue<T> buffer = new Queue<T>();
        /// <summary>
        /// Returns the oldest recycled item first. After Recycle(a) then Recycle(b), Get returns a.
        /// Items come back as they were recycled, with no reset.
        /// </summary>
        public T Get()
        {
            T res;
            if (buffer.Count > 0)
            {
                res = buffer.Dequeue();
            }
            else
            {
                res = CreateData();
            }
            return res;
        }

        public void Recycle(T data)
        {
            // With Max = 100 and 100 items already pooled, the recycled item is simply not kept.
            if (Unlimit || buffer.Count < Max)
            {
                buffer.Enqueue(data);
            }
        }
    }


    public class EasyDictionary<Key, Val> : Dictionary<Key, Val>
    {
        /// <summary>
        /// The indexer replaces the value for an existing key. Add is used only for new keys, where
        /// it does not throw for a duplicate.
        /// </summary>
        public void EasySet(Key key, Val val)
        {
            if (ContainsKey(key))
            {
                this[key] = val;
            }
            else
            {
                Add(key, val);
            }
        }

        /// <summary>
        /// A linear scan that returns the first key, in Keys order, whose value is equal. Callers
        /// must check Find, because default(Key), such as 0 for int, may also be a real key.
        /// </summary>
        public Key GetKeyByValue(Val val, out bool Find)
        {
            foreach (Key k in Keys)
            {
                Val v = this[k];
                if (v.Equals(val))
                {
                    Find = true;
                    return k;
                }
            }
            Find = false;//Not Found
            return default(Key);
        }

        /// <summary>
        /// Only the first matching key is removed. Other keys holding an equal value remain.
        /// </summary>
        public void RemoveByValue(Val val)
        {
            bool b;
            Key k = GetKeyByValue(val, out b);
            if (b)//true
            {
                Remove(k);
            }
        }

    }//end class


    public class ResourceCache<T> : Cache<T>
    {
        /// <summary>
        /// queue records the storage order used for eviction. StorageFinder maps each name to its
        /// value.
        /// </summary>
        private Queue<T> queue = new Queue<T>();
        private EasyDictionary<string, T> StorageFinder = new EasyDictionary<string, T>();

        /// <summary>
        /// After upserting, an overflow evicts the oldest queued value by removing the first name
        /// mapped to an equal value. With Max = 2, storing a, b, c gives Count 3; a's value is
        /// dequeued and "a" is removed.
        /// </summary>
        public void Storage(string name, T data)
        {
            StorageFinder.EasySet( name, data );
            queue.Enqueue(data);
            if (StorageFinder.Count > Max)
            {
                T output = queue.Dequeue();
                string key = null;
                foreach( string k in StorageFinder.Keys ){
                    if( StorageFinder[k].Equals(output) ){
                        key = k;
                        break;
                    }
                }
                if (key != null)
                {
                    StorageFinder.Remove(key);
                }
            }
        }

        public bool Contain(string name)
        {
            return StorageFinder.ContainsKey(name);
        }

        public T Get(string name)
        {
            // Throws KeyNotFoundException for an unknown name, so call Contain first, as
            // GetResourceByURL does.
            return StorageFinder[name];
        }

        public T this[string name]
        {
            // Assigning through the indexer goes through Storage, so eviction applies.
            set
            {
                Storage(name, value);
            }
            get
            {
                return Get(name);
            }
        }
    }





    public class WWWResult
    {
        public WWW www;
        /// <summary>
        /// Usable false marks a pending download, and www stays null until then.
        /// </summary>
        public bool Usable;
    }
    /// <summary>
    /// Created on first use by GetResourceBox and shared by every URL request.
    /// </summary>
    private static ResourceCache<WWWResult> URL_To_Resource;


    //Load from assets->resources
    public static void preLoad<T>(string Path) where T : UnityEngine.Object
    {
        // Only the Resources.Load call matters here; the loaded object is discarded.
        GetData<T>(Path);
    }
    public static T GetData<T>(string Path) where T : UnityEngine.Object
    {
        // Returns null when nothing at Path has type T. The log entry is the only signal of that.
        T res = Resources.Load<T>(Path);
        if (res == null)
        {
            Debug.Log("該資源[" + Path + "]並不存在，傳回null。");
        }
        return res;
    }
    public static AudioClip GetMusic(string Path)
    {
        AudioClip res = GetData<AudioClip>(Path);
        return res;
    }
    public static Texture2D GetImage(string Path)
    {
        Texture2D res = GetData<Texture2D>(Path);
        return res;
    }
    public static Material GetMaterial(string Path)
    {
        Material res = GetData<Material>(Path);
        return res;
    }
    public static GameObject GetGameObject(string Path)
    {
        GameObject res = GetData<GameObject>(Path);
        return res;
    }
    public static TextAsset GetText(string Path)
    {
        TextAsset res = GetData<TextAsset>(Path);
        return res;
    }


    /// <summary>
    /// The factory runs only when data is null. Because data is passed by value, the caller must
    /// assign the result back, as GetResourceBox does.
    /// </summary>
    public static T InTimeGet<T>(T data, System.Func<T> IfNullBeforeCreate)
    {
        if (data == null)
        {
            data = IfNullBeforeCreate();
        }
        return data;
    }
    
    private static ResourceCache<WWWResult> GetResourceBox()
    {
        URL_To_Resource = InTimeGet<ResourceCache<WWWResult>>(URL_To_Resource, () =>
                {
                    return new ResourceCache<WWWResult>();
                });
        return URL_To_Resource;
    }
    public static WWWResult GetResourceByURL(string URL)
    {
        // A known URL returns its stored entry at once, finished or still pending. An unknown URL
        // stores a placeholder before the coroutine starts, so repeat calls do not start a second
        // download.
        ResourceCache<WWWResult> box = GetResourceBox();
        if (box.Contain(URL))
        {
            return box[URL];
        }
        else
        {
            Debug.Log("request");
            WWWResult output;
            output = new WWWResult { www = null, Usable = false };
            box.Storage(URL, output);
            // StartCoroutine needs a MonoBehaviour, and synchronous.behaviour supplies it.
            synchronous.behaviour.StartCoroutine(GetResource(URL));
            return output;
        }
    }

    private static IEnumerator GetResource(string URL)
    {
        WWW www = new WWW(URL);
        yield return www;
        ResourceCache<WWWResult> box = GetResourceBox();
        WWWResult result = new WWWResult { Usable = true, www = www };
        // This stores a new object instead of changing the placeholder. A placeholder returned
        // earlier stays Usable false, so callers must call GetResourceByURL again to see the
        // result.
        box[URL] = result;
    }




    [Serializable]
    public class IndexableList<T, V>
    {
        private EasyDictionary<T, V> dic = new EasyDictionary<T, V>();
        private List<V> list = new List<V>();
        public void Add(T key, V v)
        {
            // dic.Add throws on a duplicate key before the list changes, which keeps both
            // collections in step.
            dic.Add(key, v);
            list.Add(v);
        }
        public void RemoveByKey(T k)
        {
            // Throws for a missing key. list.Remove deletes the first equal value, which may
            // belong to another key.
            list.Remove(dic[k]);
            dic.Remove(k);
        }
        public void RemoveByValue(V v)
        {
            list.Remove(v);
            dic.RemoveByValue(v);
        }
        public void RemoveAt(int Index)
        {
            // The dictionary entry is found by value, so when values repeat, the key removed is
            // the first one holding an equal value.
            V removing = list[Index];
            list.RemoveAt(Index);
            dic.RemoveByValue(removing);
        }
        public void Clear()
        {
            dic.Clear();
            list.Clear();
        }
        public V this[T t]
        {
            get
            {
                return dic[t];
            }
        }
        public int Length { get { return list.Count; } }
        public int IndexOf(V v)
        {
            return list.IndexOf(v);
        }
    }
}
