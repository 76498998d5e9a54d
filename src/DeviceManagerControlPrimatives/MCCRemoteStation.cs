/*
 * Keeps an ordered list of MRemoteStationDataPrimative entries on CollectionBase, with typed
 * wrappers over its List view. Each add, insert, set or remove through List calls OnValidate and
 * then the matching On hook. Every hook accepts only that exact runtime type, so instances of
 * subclasses are rejected as well.
 */
using System;
using System.Collections.Generic;

namespace DeviceManagerControlPrimatives
{
    public class MCCRemoteStation : System.Collections.CollectionBase 
    {
        private UInt32 mSelectedIndex;
 
        public MCCRemoteStation(MCCRemoteStation iCollection)
        {
            // InnerList is the raw ArrayList, so items copied here bypass the type checks in the
            // hooks below; a null iCollection throws.
            this.InnerList.AddRange(iCollection);
        }

        public MCCRemoteStation()
        { }

        public MRemoteStationDataPrimative this[int iIndex]
        {
            get  
            {
                return (MRemoteStationDataPrimative)List[iIndex];
            }
            set
            {
                List[iIndex] = value;
            }
        }

        /// <summary> Will add the iValue to the list </summary>        
        public int Add(MRemoteStationDataPrimative iValue)
        {
            return List.Add(iValue);
        }

        /// <summary>
        /// IndexOf, Remove and Contains all match through MRemoteStationDataPrimative.Equals. That
        /// needs the same TEI and the same MMacAddress instance, so an entry whose address is equal
        /// but separately built is not found.
        /// </summary>
        public int IndexOf(MRemoteStationDataPrimative iValue)
        {
            return List.IndexOf(iValue);
        }

        public void Insert(int index, MRemoteStationDataPrimative iValue)
        {
            List.Insert(index, iValue);
        }
        /// <summary>
        /// Remove
        /// </summary>
        public void Remove(MRemoteStationDataPrimative iValue)
        {
            // CollectionBase throws ArgumentException when no entry matches, so removing an absent
            // station is an error rather than a no-op.
            List.Remove(iValue);
        }

        public bool Contains(MRemoteStationDataPrimative iValue)
        {
            return List.Contains(iValue);
        }

        protected override void OnInsert(int index, Object value)
        {
            if (value.GetType() != System.Type.GetType("DeviceManagerControlPrimatives.MRemoteStationDataPrimative"))
                throw new ArgumentException("value must be of type MNetworkInterface.", "value");
        }

        protected override void OnRemove(int index, Object value)
        {
            if (value.GetType() != System.Type.GetType("DeviceManagerControlPrimatives.MRemoteStationDataPrimative"))
                throw new ArgumentException("value must be of type MNetworkInterface.", "value");
        }

        protected override void OnSet(int index, Object oldValue, Object newValue)
        {
            if (newValue.GetType() != System.Type.GetType("DeviceManagerControlPrimatives.MRemoteStationDataPrimative"))
                throw new ArgumentException("newValue must be of type MNetworkInterface.", "newValue");
        }

        protected override void OnValidate(Object iValue)
        {
            // A null value reaches GetType here and throws NullReferenceException before any type
            // comparison.
            if (iValue.GetType() != System.Type.GetType("DeviceManagerControlPrimatives.MRemoteStationDataPrimative"))
                throw new ArgumentException("value must be of type MMacAddressList+MElement{0}.", "iValue");
        }
    }
}
