/*
 * Keeps a row of reward item slots that grows by cloning a template transform and shrinks by
 * destroying slots from the end. The first slot wraps the template itself, and later slots are
 * copies under the same parent. resize then lays the slots out in a row around a fixed centre.
 * Slots are filled by assigning an "id;count" string through the indexer.
 */
using System;
using System.Collections;
using UnityEngine;

internal class VipBoardItemPool
{
    private Transform ts;
    private ArrayList itemList;
    /// <summary>
    /// Number of slots created so far; create and resize keep it equal to itemList.Count.
    /// </summary>
    private int size;
    
    public VipBoardItemPool(Transform ts)
    {
        this.ts = ts;
        this.itemList = new ArrayList();
    }
    
    public void create(int num)
    {
        if (this.size < num)
        {
            int diff = num - this.size;
            for (int i = 0; i < diff; i++)
            {
                // Slot 0 reuses the template transform itself rather than a copy.
                if (this.size == 0)
                {
                    this.itemList.Add(new VipBoardItem(this.ts));
                }
                else
                {
                    // Each copy takes the template's parent, unit scale and local position;
                    // arrange sets its x later.
                    Transform item = UnityEngine.Object.Instantiate(this.ts) as Transform;
                    item.parent = this.ts.parent;
                    item.localScale = Vector3.one;
                    item.localPosition = this.ts.localPosition;
                    this.itemList.Add(new VipBoardItem(item));
                }
                this.size++;
            }
        }
        return;
    }
    
    public void resize(int num)
    {
        this.create(num);
        if (num < this.size)
        {
            // Removes from the last index downward so RemoveAt does not shift slots that are still
            // to be visited.
            for (int i = this.size - 1; i >= num; i--)
            {
                (this.itemList[i] as VipBoardItem).destroy();
                this.itemList.RemoveAt(i);
            }
            this.size = this.itemList.Count;
        }
        this.arrange(this.size);
        return;
    }
    
    private void arrange(int count)
    {
        if (count == 0)
        {
            return;
        }
        int interval = 136;
        int adj = -100;
        // Centres the row at x = -100 with 136 between slots. For 3 slots, offset = (1-3)*136/2 =
        // -136, giving x = -236, -100, 36; a single slot sits at -100.
        int offset = (1 - count) * interval / 2;
        for (int i = 0; i < count; i++)
        {
            (this.itemList[i] as VipBoardItem).setXPosition(offset + i * interval + adj);
            (this.itemList[i] as VipBoardItem).active = true;
        }
        return;
    }
    
    /// <summary>
    /// Destroys every slot's game object, including the template-backed first one.
    /// </summary>
    public void destroy()
    {
        foreach (VipBoardItem item in this.itemList)
        {
            item.destroy();
        }
        this.itemList.Clear();
        return;
    }
    
    /// <summary>
    /// Write-only: the string is parsed by getItemProp. For example, "1001;5" shows item 1001 with
    /// count 5 in that slot.
    /// </summary>
    public string this[int index]
    {
        set
        {
            VipBoardItemProp prop = (this.itemList[index] as VipBoardItem).getItemProp(value);
            (this.itemList[index] as VipBoardItem).setIdAndCount(prop.id, prop.count);
        }
    }
}
