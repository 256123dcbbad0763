/*
 * A serializable array of InterfaceAction entries whose Clone builds a separate copy.
 */
using SelbeRio.Common;
using SelbeRio.Interface.InterfacePlayList;
using System;
using UnityEngine;

[Serializable]
public class CapitolList : MultiDimensionalArray<InterfaceAction> {

    public CapitolList(int size) : base(size) { }

    public CapitolList Clone() {
        CapitolList clonedList = new CapitolList(this.elements.Length);
        for(int i=0;i<this.elements.Length;i++) {
            InterfaceAction toClone = this.elements[i];
            // A new action per slot gives the copy its own action objects; every slot must be
            // non-null.
            clonedList.elements[i] = new InterfaceAction(toClone.type, toClone.target, toClone.subType);
        }
        return clonedList;
    }

}
