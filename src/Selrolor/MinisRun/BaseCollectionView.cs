/*
 * Pools view entries for a data list: CreateEntriesIfNeeded grows the pool from a prefab, and
 * SetupEntries shows one entry per item, passes the item to InitializeEntry and hides the rest.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Selrolor.MinisRun
{
  [Serializable]
  public class BaseCollectionView<T1, T2> where T1 : MonoBehaviour
  {
    [SerializeField]
    protected List<T1> Entries;
    [Space]
    [SerializeField]
    protected T1 EntryPrefab;

    public List<T1> GetEntries()
    {
      return this.Entries;
    }

    public virtual void CreateEntriesIfNeeded(Transform parent, int count)
    {
      // Only grows; surplus entries are kept and later hidden by SetupEntries.
      while (this.Entries.Count < count)
      {
        T1 t1 = UnityEngine.Object.Instantiate<T1>(this.EntryPrefab);
        t1.transform.SetParent(parent);
        t1.transform.localPosition = Vector3.zero;
        t1.transform.localScale = Vector3.one;
        this.Entries.Add(t1);
      }
    }

    public virtual void SetupEntries(List<T2> dataList)
    {
      // Items past Entries.Count are skipped, so grow the pool first; e.g. 5 entries and 3 items
      // show 3 and hide 2.
      for (int index = 0; index < this.Entries.Count; ++index)
      {
        if (index < dataList.Count)
        {
          this.Entries[index].gameObject.SetActive(true);
          this.InitializeEntry(index, dataList[index]);
        }
        else
          this.Entries[index].gameObject.SetActive(false);
      }
    }

    protected virtual void InitializeEntry(int index, T2 data)
    {
    }
  }
}
