/*
 * Hands out integer ids and keeps a list of those registered. A new id is one more than the
 * largest registered, or 0 when the list is empty, so gaps left by RemoveId or CollectGarbage are
 * not refilled. The list is the only state and is serialized under "_idList".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Dorrador.App.UnicView.AD.UnicViewAD  {
    [Serializable]
    public class UniqueIdMngr : ISerializable  {
        private readonly List<int> _idList = new List<int>();


        public int GetAndRegisterId()  {
            var id = _idList.Count > 0 ? _idList.Max() + 1 : 0;
            _idList.Add(id);
            return id;
        }

        /// <summary>
        /// A requested id is kept if free; if taken, the result is the maximum plus one, so with
        /// {0, 5} asking for 5 returns 6.
        /// </summary>
        public int GetAndRegisterId(int id)  {
            var newId = -1;
            if (CheckIdExistence(id))  {
                newId = _idList.Count > 0 ? _idList.Max() + 1 : 0;
                _idList.Add(newId);
            }
            else  {
                newId = id;
                _idList.Add(newId);
            }
            return newId;
        }

        public bool RemoveId(int id)  {
            if (!_idList.Contains(id))  {
                return false;
            }
            _idList.Remove(id);
            return true;
        }

        private bool CheckIdExistence(int id)  {
            return _idList.Contains(id);
        }

        public void CollectGarbage(List<int> existingIds)  {
            // ToList copies the matches first, so removing them does not change the sequence being
            // enumerated.
            foreach (var idGarbage in _idList.Where(x => !existingIds.Contains(x)).ToList())  {
                _idList.Remove(idGarbage);
            }
        }

        public UniqueIdMngr() { }
        public UniqueIdMngr(
            SerializationInfo info,
            StreamingContext ctxt
        )  {
            _idList = (List<int>)info.GetValue("_idList", typeof(List<int>));
        }

        public void GetObjectData(
            SerializationInfo info,
            StreamingContext context
        )  {
            info.AddValue("_idList", _idList);
        }
    }
}
