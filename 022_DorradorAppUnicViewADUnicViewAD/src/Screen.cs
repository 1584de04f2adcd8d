/*
 * Keeps one screen's canvas elements in a list whose order is the drawing order.
 * PaintCanvasElements walks the list from first to last, so later elements are drawn over earlier
 * ones, and writes each position back as OrderIndex. Adding and removing elements goes through the
 * shared UniqueIdMngr, and the z-order operations look elements up by those ids and move them
 * within the list. Selection lives in each element's IsSelected flag and is mirrored into the
 * cached SelectedCanvasElements array, which the navigation and reorder methods read. Public
 * properties are serialized by name through reflection; the two private element fields are not.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Dorrador.App.UnicView.AD.UnicViewAD;
using Dorrador.Lib.AdCompiler;
using Dorrador.Lib.HelperClasses;

namespace Dorrador.App.UnicView.AD.UnicViewAD
{
    [Serializable]
    public class Screen : ISerializable
    {
        #region Private

        /// <summary>
        /// Element being drawn but not yet added to the list; it is painted after all listed
        /// elements, so it appears on top.
        /// </summary>
        private CanvasElement _temporaryCanvasElement;
        /// <summary>
        /// Listed element that gets extra reference handles while painting;
        /// DeselectAllCanvasElements resets it to null.
        /// </summary>
        private CanvasElement _referenceCanvasElement;

        #endregion

        #region Public

        public short PicId { get; set; }
        public UniqueIdMngr UniqueIdMngr { get; set; }
        public String ImageName { get; set; }
        public List<CanvasElement> CanvasElements { get; set; }
        /// <summary>
        /// Cached snapshot of the selected elements in list order. Code that changes IsSelected
        /// directly must call UpdateSelectedCanvasElementsArray, and the constructor leaves this
        /// null until that or a select or deselect method has run.
        /// </summary>
        public CanvasElement[] SelectedCanvasElements { get; set; }
        public bool IsSelected { get; set; }
        public Color ColorizingColor { get; set; }
        public int ColorizingAlpha { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Draws nothing unless this screen is the selected one.
        /// </summary>
        public void PaintCanvasElements(object sender, CanvasPaintEventArgs e)
        {
            if (!IsSelected)
            {
                return;
            }

            // Position in the list is the z-order: the first element gets 0 and each later one is
            // one higher.
            var zIndex = 0;
            foreach (var canvasElement in CanvasElements)
            {
                e.OrderIndex = zIndex;
                canvasElement.PaintCreated(sender, e);
                // Within this class OrderIndex is written only here, so after a reorder it keeps
                // the old positions until the next paint, and the intersecting-element navigation
                // reads it.
                canvasElement.LcmElement.OrderIndex = zIndex;
                canvasElement.OrderIndex = zIndex;
                zIndex++;

                if (_referenceCanvasElement == canvasElement) //Paint canvas element as the module reference
                {
                    canvasElement.PaintReferenceHandles(e);
                }
            }

            if (_temporaryCanvasElement == null) //Paint temporary canvas element
            {
                return;
            }

            _temporaryCanvasElement.PaintCreating(sender, e);
        }

        /// <summary>
        /// Returns the id the manager actually registered, which can differ from the element's
        /// previous UniqueId; the element is updated to match and appended on top of the z-order.
        /// </summary>
        public int AddCanvasElement(CanvasElement canvasElement)
        {
            var id = canvasElement.UniqueId;

            // Ids of the existing elements are passed in before the new element is added, so its
            // own old id is not among them.
            UniqueIdMngr.CollectGarbage(CanvasElements.Select(x => x.UniqueId).ToList());

            id = UniqueIdMngr.GetAndRegisterId(id);

            canvasElement.UniqueId = id;

            CanvasElements.Add(canvasElement);
            return id;
        }

        public int AddCanvasElement(CanvasElement canvasElement, int orderIndex)
        {
            var id = canvasElement.UniqueId;

            UniqueIdMngr.CollectGarbage(CanvasElements.Select(x => x.UniqueId).ToList());

            id = UniqueIdMngr.GetAndRegisterId(id);

            canvasElement.UniqueId = id;

            // Places the element at that z position; List.Insert throws
            // ArgumentOutOfRangeException when orderIndex is below 0 or above Count.
            CanvasElements.Insert(orderIndex, canvasElement);
            return id;
        }

        /// <summary>
        /// List.Remove drops the first equal element and does nothing if it is absent.
        /// </summary>
        public void RemoveCanvasElement(CanvasElement canvasElement)
        {
            UniqueIdMngr.RemoveId(canvasElement.UniqueId);

            CanvasElements.Remove(canvasElement);
        }

        public void RemoveCanvasElement(int uniqueId)
        {
            // First throws InvalidOperationException when no element has this id.
            var canvasElementToRemove = (from canvasElement in CanvasElements
                where canvasElement.UniqueId == uniqueId
                select canvasElement).First();

            UniqueIdMngr.RemoveId(canvasElementToRemove.UniqueId);

            RemoveCanvasElement(canvasElementToRemove);
        }

        public void SetReferenceCanvasElement(CanvasElement canvasElement)
        {
            _referenceCanvasElement = canvasElement;
        }

        public void CreateTemporaryCanvasElement(CanvasElement canvasElement)
        {
            _temporaryCanvasElement = canvasElement;
        }

        public CanvasElement GetTemporaryCanvasElement()
        {
            return _temporaryCanvasElement;
        }

        public void ClearTemporaryCanvasElement()
        {
            _temporaryCanvasElement = null;
        }

        public CanvasElement GetCanvasElement(int uniqueId)
        {
            // Returns null when no element carries the id.
            return CanvasElements.Where(x => x.UniqueId == uniqueId).DefaultIfEmpty(null).First();
        }

        public CanvasElement GetCanvasElement(Point point, List<Type> typesToShow)
        {
            // Last picks the highest element in z-order under the point among the allowed
            // LcmElement types; null when none matches.
            return (from canvasElement in CanvasElements
                where typesToShow.Any(type => type.IsInstanceOfType(canvasElement.LcmElement))
                where canvasElement.Area.ToRectangle().Contains(point)
                select canvasElement).DefaultIfEmpty(null).Last();
        }

        /// <summary>
        /// Returns a new array, so changing it does not change the list, although the elements
        /// themselves are shared.
        /// </summary>
        public CanvasElement[] GetCanvasElements()
        {
            return CanvasElements.ToArray();
        }

        public CanvasElement[] GetCanvasElementsOfTypes(List<Type> typesToShow)
        {
            return (from canvasElement in CanvasElements
                where typesToShow.Any(type => type.IsInstanceOfType(canvasElement.LcmElement))
                select canvasElement).ToArray();
        }

        /// <summary>
        /// Recomputes the selection from the flags on every call, unlike the cached
        /// SelectedCanvasElements property.
        /// </summary>
        public CanvasElement[] GetSelectedCanvasElements()
        {
            return (from x in CanvasElements where x.IsSelected select x).ToArray();
        }

        public void UpdateSelectedCanvasElementsArray()
        {
            SelectedCanvasElements = (from x in CanvasElements where x.IsSelected select x).ToArray();
        }

        /// <summary>
        /// Adds to the current selection without deselecting anything.
        /// </summary>
        public void SelectSomeCanvasElements(List<CanvasElement> canvasElements)
        {
            foreach (var canvasElement in canvasElements)
            {
                canvasElement.IsSelected = true;
            }

            UpdateSelectedCanvasElementsArray();
        }

        /// <summary>
        /// Selects every element of the given types and leaves the flags of other elements as they
        /// were.
        /// </summary>
        public void SelectAllCanvasElements(List<Type> typesToShow)
        {
            foreach (var canvasElement in CanvasElements.Where(canvasElement =>
                typesToShow.Any(type => type.IsInstanceOfType(canvasElement.LcmElement))))
            {
                canvasElement.IsSelected = true;
            }

            UpdateSelectedCanvasElementsArray();
        }

        /// <summary>
        /// Moves a single selection one step up the list, starting from the first selected element.
        /// On the last element the selection stays where it is, and with nothing selected the first
        /// element is chosen.
        /// </summary>
        public void SelectNextCanvasElement()
        {
            CanvasElement nextCanvasElement = null;

            var firstElement = SelectedCanvasElements.FirstOrDefault();

            if (firstElement != null) // Tem algum selecionado
            {
                // Elements after the current one; DefaultIfEmpty keeps the current element when it
                // is last, so there is no wrap-around.
                var skip = CanvasElements.SkipWhile(x => x != firstElement).Skip(1);

                nextCanvasElement = skip.DefaultIfEmpty(firstElement).First();

                if (nextCanvasElement == null)
                {
                    return;
                }
            }
            else // Nenhum selecionado
            {
                var firstCanvasElement = CanvasElements.FirstOrDefault();

                if (firstCanvasElement != null)
                {
                    nextCanvasElement = firstCanvasElement;
                }
                else
                {
                    return;
                }
            }

            DeselectAllCanvasElements();
            SelectSomeCanvasElements(new List<CanvasElement>() { nextCanvasElement });
        }

        /// <summary>
        /// Same as SelectNextCanvasElement but walks toward the start of the list; with nothing
        /// selected it still picks the first element.
        /// </summary>
        public void SelectPreviousCanvasElement()
        {
            CanvasElement nextCanvasElement = null;

            var firstElement = SelectedCanvasElements.FirstOrDefault();

            if (firstElement != null) // Tem algum selecionado
            {
                // Select makes Reverse the LINQ one, which yields a reversed sequence and leaves
                // CanvasElements untouched; List.Reverse would reverse the list in place.
                nextCanvasElement = CanvasElements.Select(x => x).Reverse().SkipWhile(x => x != firstElement).Skip(1).DefaultIfEmpty(firstElement).First();

                if (nextCanvasElement == null)
                {
                    return;
                }
            }
            else // Nenhum selecionado
            {
                var firstCanvasElement = CanvasElements.FirstOrDefault();

                if (firstCanvasElement != null)
                {
                    nextCanvasElement = firstCanvasElement;
                }
                else
                {
                    return;
                }
            }

            DeselectAllCanvasElements();
            SelectSomeCanvasElements(new List<CanvasElement>() { nextCanvasElement });
        }

        /// <summary>
        /// Moves selection to the next element above the current one whose Area overlaps it. When
        /// none exists, the selection is left unchanged.
        /// </summary>
        public void SelectNextIntersectingCanvasElement()
        {
            var currentElement = SelectedCanvasElements.FirstOrDefault();

            if (currentElement == null)
            {
                return;
            }

            // The current element overlaps itself, but the strict OrderIndex comparison below
            // leaves it out.
            var intersectingElements = CanvasElements.Where(x => Area.CheckIntersections(new List<Area>() { currentElement.Area, x.Area }).Any());
            var ordered = intersectingElements.OrderBy(x => x.OrderIndex);
            // Lowest OrderIndex above the current one, meaning the nearest overlapping element on
            // top.
            var nextElement = ordered.FirstOrDefault(x => x.OrderIndex > currentElement.OrderIndex);

            if (nextElement == null)
            {
                return;
            }

            DeselectAllCanvasElements();
            SelectSomeCanvasElements(new List<CanvasElement>() { nextElement });
        }

        public void SelectPreviousIntersectingCanvasElement()
        {
            var currentElement = SelectedCanvasElements.FirstOrDefault();

            if (currentElement == null)
            {
                return;
            }

            var intersectingElements = CanvasElements.Where(x => Area.CheckIntersections(new List<Area>() { currentElement.Area, x.Area }).Any());
            var ordered = intersectingElements.OrderByDescending(x => x.OrderIndex);
            // Highest OrderIndex below the current one, meaning the nearest overlapping element
            // underneath.
            var previousElement = ordered.FirstOrDefault(x => x.OrderIndex < currentElement.OrderIndex);

            if (previousElement == null)
            {
                return;
            }

            DeselectAllCanvasElements();
            SelectSomeCanvasElements(new List<CanvasElement>() { previousElement });
        }

        /// <summary>
        /// Also clears the reference element, so the reference handles disappear with the
        /// selection.
        /// </summary>
        public void DeselectAllCanvasElements()
        {
            foreach (var canvasElement in CanvasElements)
            {
                canvasElement.IsSelected = false;
            }

            SetReferenceCanvasElement(null);

            UpdateSelectedCanvasElementsArray();
        }

        /// <summary>
        /// Rearranges the list to exactly the given id order; this is how the id list returned by
        /// the ZOperations overloads is put back.
        /// </summary>
        public void ReorderZs(List<int> ids)
        {
            if (CanvasElements.Count != ids.Count)
            {
                throw new System.ArgumentException("Listas não têm o mesmo tamanho.");
            }

            // Moving each id to position i in turn fixes the prefix. For example, [A,B,C] with ids
            // [C,A,B] moves C to 0, giving [C,A,B], and the later steps find A and B already in
            // place.
            for (var i = 0; i < ids.Count; ++i)
            {
                // An id that no element carries gives -1 here, and the indexer then throws.
                var objects = CanvasElements.FindIndex(bObj => bObj.UniqueId == ids[i]);

                var selectedObject = CanvasElements[objects];

                CanvasElements.RemoveAt(objects);

                CanvasElements.Insert(i, selectedObject);
            }
        }

        public enum ZOperations
        {
            SendBack = 0,
            SendToBack = 1,
            BringForward = 2,
            BringToFront = 3
        }

        public List<int> ReorderZs(List<CanvasElement> selectedCanvasElements, ZOperations operation)
        {
            return ReorderZs(selectedCanvasElements.Select(x => x.UniqueId).ToList(), operation);
        }

        /// <summary>
        /// Uses the cached selection, which is in list order; the forward and backward moves depend
        /// on that order.
        /// </summary>
        public List<int> ReorderZs(ZOperations operation)
        {
            var copyOfList = SelectedCanvasElements.ToList();

            return ReorderZs(copyOfList.Select(x => x.UniqueId).ToList(), operation);
        }

        /// <summary>
        /// Returns the id order from before the move, after any duplicate ids have been renumbered.
        /// </summary>
        public List<int> ReorderZs(List<int> uniqueIds, ZOperations operation)
        {
            // Every element in a group that shares a UniqueId, not just the extras, gets a new id,
            // so each id lookup below matches one element. GroupBy builds its groups before the
            // loop changes any id.
            foreach (var group in from r in (from x in CanvasElements select x).GroupBy(x => x.UniqueId) where r.Count() > 1 from ceToChangeId in r select ceToChangeId)
            {
                group.UniqueId = UniqueIdMngr.GetAndRegisterId();
            }

            // Captured before any move, so it records the original order.
            var ids = CanvasElements.Select(x => x.UniqueId).ToList();

            int[] idsObjetoSelecionado = new int[(uniqueIds.Count)];

            switch (operation)
            {
                case ZOperations.BringForward:

                    uniqueIds.CopyTo(0, idsObjetoSelecionado, 0, uniqueIds.Count);

                    // Processes the ids in reverse of the given order. With [A,B,C,D] and
                    // selection [B,C], C moves first to give [A,B,D,C], then B gives [A,D,B,C], so
                    // the block rises one step and keeps its order. In the opposite order the two
                    // moves cancel each other out.
                    foreach (var uniqueId in idsObjetoSelecionado.ToList().AsEnumerable().Reverse())
                    {
                        int objetoSelecionado = CanvasElements.FindIndex(bObj => bObj.UniqueId == uniqueId);

                        int limiteSuperior = CanvasElements.Count - 1;
                        int proximoIndex = objetoSelecionado + 1;

                        // When one element is already on top, the method returns at once; moves
                        // already made stay, and the remaining ids are not processed.
                        if (proximoIndex > limiteSuperior)
                        {
                            return ids;
                        }

                        var selectedObject = CanvasElements[objetoSelecionado];
                        CanvasElements.RemoveAt(objetoSelecionado);
                        CanvasElements.Insert(proximoIndex, selectedObject);
                    }

                    break;

                // Mirror of BringForward: ids are taken in the given order, each moves one step
                // down, and the method stops at the first element already at the bottom.
                case ZOperations.SendBack:
                    foreach (var uniqueId in uniqueIds)
                    {
                        int objetoSelecionado = CanvasElements.FindIndex(ce => ce.UniqueId == uniqueId);
                        int limiteInferior = 0;
                        int proximoIndex = objetoSelecionado - 1;

                        if (proximoIndex < limiteInferior)
                        {
                            return ids;
                        }

                        var selectedObject = CanvasElements[objetoSelecionado];
                        CanvasElements.RemoveAt(objetoSelecionado);
                        CanvasElements.Insert(proximoIndex, selectedObject);
                    }

                    break;

                // Repeats single forward steps until every selected element sits at the top, which
                // ends the loop through return.
                case ZOperations.BringToFront:
                    if (uniqueIds.Count == 0)
                    {
                        return ids;
                    }

                    // Repeats single forward steps until every selected element sits at the top,
                    // which ends the loop through return.
                    while (true)
                    {
                        uniqueIds.CopyTo(0, idsObjetoSelecionado, 0, uniqueIds.Count);
                        var moved = false;

                        foreach (var uniqueId in idsObjetoSelecionado.ToList().AsEnumerable().Reverse())
                        {
                            int objetoSelecionado = CanvasElements.FindIndex(bObj => bObj.UniqueId == uniqueId);

                            int limiteSuperior = CanvasElements.Count - 1;
                            int proximoIndex = objetoSelecionado + 1;

                            // An element stops below another selected element, so the selected
                            // ones keep their relative order. For example, [A,B,C,D] with A and C
                            // selected becomes [B,D,A,C] after three passes, and the third pass
                            // moves nothing.
                            if (proximoIndex > limiteSuperior || uniqueIds.Contains(CanvasElements[proximoIndex].UniqueId))
                            {
                                continue;
                            }

                            var selectedObject = CanvasElements[objetoSelecionado];
                            CanvasElements.RemoveAt(objetoSelecionado);
                            CanvasElements.Insert(proximoIndex, selectedObject);
                            moved = true;
                        }

                        if (!moved)
                        {
                            return ids;
                        }
                    }

                case ZOperations.SendToBack:
                    if (uniqueIds.Count == 0)
                    {
                        return ids;
                    }

                    // Repeats single backward steps until every selected element sits at the bottom,
                    // which ends the loop through return.
                    while (true)
                    {
                        var moved = false;
                        foreach (var uniqueId in uniqueIds)
                        {
                            int objetoSelecionado = CanvasElements.FindIndex(bObj => bObj.UniqueId == uniqueId);
                            int limiteInferior = 0;
                            int proximoIndex = objetoSelecionado - 1;

                            // Skips elements already at the bottom or resting directly on another
                            // selected element; the loop ends once a full pass moves nothing.
                            if (proximoIndex < limiteInferior || uniqueIds.Contains(CanvasElements[proximoIndex].UniqueId))
                            {
                                continue;
                            }

                            var selectedObject = CanvasElements[objetoSelecionado];
                            CanvasElements.RemoveAt(objetoSelecionado);
                            CanvasElements.Insert(proximoIndex, selectedObject);
                            moved = true;
                        }

                        if (!moved)
                        {
                            return ids;
                        }
                    }

                // Reached only for values outside the four named members, such as an integer cast
                // to ZOperations.
                default:
                    throw new ArgumentOutOfRangeException("operation");
            }

            return ids;
        }

        /// <summary>
        /// Keeps the screen id and the PicId of every element's LcmElement equal.
        /// </summary>
        public void ChangePicId(short newPicId)
        {
            PicId = newPicId;

            foreach (var canvasElement in CanvasElements)
            {
                canvasElement.LcmElement.PicId = newPicId;
            }
        }

        /// <summary>
        /// For each element, rewrites the FxId, JumpId and SourcePicId properties that point at
        /// previousPicId so they point at newPicId. Element types without a given property are
        /// skipped.
        /// </summary>
        public void ChangePicIdReferences(short previousPicId, short newPicId)
        {
            foreach (CanvasElement canvasElement in CanvasElements)
            {
                ILcmElement lcmElement = canvasElement.LcmElement;

                var propsToChange = new List<string>();
                propsToChange.Add("FxId");
                propsToChange.Add("JumpId");
                propsToChange.Add("SourcePicId");

                foreach(var prop in propsToChange)
                {
                    ChangePicIdReferenceFromProperty(lcmElement, prop, previousPicId, newPicId);
                }
            }
        }

        private void ChangePicIdReferenceFromProperty(ILcmElement lcmElement, string propertyName, short previousPicId, short newPicId)
        {
            // GetProperty returns null when the runtime type has no public property with that
            // name.
            var picIdProperty = lcmElement.GetType().GetProperty(propertyName);

            if (picIdProperty == null)
            {
                return;
            }

            if (picIdProperty.GetValue(lcmElement).ToInt16() == previousPicId)
            {
                picIdProperty.SetValue(lcmElement, newPicId);
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// imageName falls back to the application's default background when no file exists at that
        /// path, which includes the empty default. The colorizing values come from the application
        /// settings.
        /// </summary>
        public Screen(UniqueIdMngr uniqueIdMngr, String imageName = "")
        {
            CanvasElements = new List<CanvasElement>();

            UniqueIdMngr = uniqueIdMngr;
            if (!File.Exists(imageName))
            {
                imageName = GlobalApplicationVariables.DefaultBackgroundImage;
            }

            ImageName = imageName;

            ColorizingColor = Properties.Settings.Default.ColorizingColorDefaultValue;
            ColorizingAlpha = Properties.Settings.Default.ColorizingAlphaDefaultValue;
        }

        /// <summary>
        /// Restores each public property from the entry stored under its name. Any exception, such
        /// as a missing entry or a type mismatch, is swallowed, so that property keeps its default,
        /// including null for CanvasElements.
        /// </summary>
        public Screen(SerializationInfo info, StreamingContext ctxt)
        {
            foreach (var prop in this.GetType().GetProperties())
            {
                try
                {
                    prop.SetValue(this, info.GetValue(prop.Name, prop.PropertyType));
                }
                catch
                {

                }
            }
        }

        #endregion

        #region Interface Methods

        /// <summary>
        /// Writes every public property under its own name, matching what the deserializing
        /// constructor reads. Renaming a property changes its key, and data stored under the old
        /// name is then skipped without error.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            foreach (var prop in this.GetType().GetProperties())
            {
                try
                {
                    info.AddValue(prop.Name, prop.GetValue(this));
                }
                catch
                {

                }
            }
        }

        #endregion
    }
}
