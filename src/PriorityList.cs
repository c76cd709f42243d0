/*
 * Keeps items ordered by ascending priority in two parallel lists that every change updates at the
 * same index.
 */
using System.Collections.Generic;

public class PriorityList<T>
{
    List<int> priorities = new List<int>();
    List<T> items = new List<T>();

    public int IndexOf(T item)
    {
        return items.IndexOf(item);
    }

    public int PriorityOf(T item)
    {
        return priorities[items.IndexOf(item)];
    }

    public void Add(int priority, T item)
    {
        int i;
        for(i = 0; i < priorities.Count; i++)
        {
            // Stops at the first strictly higher priority, so equal priorities keep insertion
            // order: adding 3 to [1, 3, 5] lands at index 2.
            if(priorities[i] > priority)
                break;
        }

        priorities.Insert(i, priority);
        items.Insert(i, item);
    }

    public void Remove(T item)
    {
        // An item that is not in the list gives -1 and RemoveAt throws; only the first match is
        // removed.
        int i = items.IndexOf(item);
        items.RemoveAt(i);
        priorities.RemoveAt(i);
    }

    public T this[int index]
    {
        get
        {
            return items[index];
        }
    }

    public int Count
    {
        get
        {
            return items.Count;
        }
    }

    public List<T> getItems()
    {
        return items;
    }
}
