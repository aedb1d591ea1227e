/*
 * Keeps an observable list of models that can track its own change state and its items' states.
 * When tracking is on, an add, remove or replace sets the collection to Modified if it was
 * Unchanged. Added items are marked Added, or restored if they had been deleted, and removed items
 * are marked Deleted and kept aside. New items always get this collection as owner. GetChanges
 * merges the kept deletions with the live items and filters them by state. AcceptChanges resets
 * everything to Unchanged. A real state change calls SetModified on the owner.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using HotChocolate;
namespace Talletro.Shared.Models
{
    /// <summary>
    ///  모델컬렉션.
    /// </summary>
    public class ModelCollection<TModel> : ObservableCollection<TModel>, IModelBase, IModelInternal where TModel : IModelBase
    {
        #region Fields
        /// <summary>
        /// True only while UseTraceDataChanges is walking the items.
        /// </summary>
        private bool _IsSetUseTraceDataChangesRunning;
        /// <summary>
        /// When false, SetAdded, SetModified and SetDeleted return early, and OnCollectionChanged
        /// neither marks items nor keeps removed ones.
        /// </summary>
        internal bool _UseTraceDataChanges;

        /// <summary>
        /// Receives SetModified through IModelInternal whenever this collection's state actually
        /// changes.
        /// </summary>
        internal object _Owner;
        private bool _IsAcceptChangesRunning;
        /// <summary>
        /// Re-entry guard for the ModelState setter.
        /// </summary>
        private bool _IsModelStateSetting;
        /// <summary>
        /// AcceptChanges and Reset write this directly, which skips PropertyChanged and the owner
        /// notice.
        /// </summary>
        private ModelState _ModelState = ModelState.Unchanged;

        [DefaultValue(ModelState.Unchanged)]
        internal ModelState _DeleteBeforeState = ModelState.Unchanged;
        /// <summary>
        /// Removed items kept while tracking so GetChanges can report them. Items that were Added
        /// are never kept.
        /// </summary>
        private List<TModel> _DeletedItems = new();
        #endregion
        #region Constructor
        /// <summary>
        /// 생성자.
        /// </summary>
        public ModelCollection() : base()
        {

        }
        /// <summary>
        /// 생성자.
        /// </summary>
        public ModelCollection(IEnumerable<TModel> items) : base(items)
        {

        }
        #endregion
        #region Methods
        /// <summary>
        /// 데이터 변경 추적 여부를 반환합니다.
        /// </summary>
        /// <returns>변경 추적 여부</returns>
        public bool IsTracingDataChanges()
        {
            return _UseTraceDataChanges;
        }
        /// <summary>
        /// 데이터 변경 추적을 설정합니다.
        /// </summary>
        /// <param name="use">변경 추적 여부</param>
        public void UseTraceDataChanges(bool use = true)
        {
            if (_UseTraceDataChanges != use)
            {
                _UseTraceDataChanges = use;
            }
            //재귀로 인한 무한 호출하지 않도록 방지
            if (_IsSetUseTraceDataChangesRunning) return;
            // A nested call made during the loop only updates the flag, and the outer loop
            // finishes the propagation.
            _IsSetUseTraceDataChangesRunning = true;
            foreach (var item in this)
            {
                // Items copied in by the constructor raise no collection event, so this loop is
                // where they first get a tracking setting and an owner.
                item?.UseTraceDataChanges(use);
                //순환참조 방지
                (item as IModelInternal)?.SetOwner(this);
            }
            _IsSetUseTraceDataChangesRunning = false;
        }
        public object GetOwner() => _Owner;
        void IModelInternal.SetOwner(object owner) => _Owner = owner;
        void IModelInternal.SetState(ModelState state) => ModelState = state;

        public void AcceptChanges()
        {
            // A nested AcceptChanges during the item loop returns at once.
            if (_IsAcceptChangesRunning) return;
            _IsAcceptChangesRunning = true;
            foreach (var item in this)
            {
                item?.AcceptChanges();
            }
            // State is written directly, so PropertyChanged is not raised and the owner is not
            // told.
            _DeletedItems.Clear();
            _ModelState = ModelState.Unchanged;
            _IsAcceptChangesRunning = false;
        }
        #endregion
        #region Model State
        /// <summary>
        /// 모델 상태 유형.
        /// </summary>
        [GraphQLIgnore]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
        [DefaultValue(ModelState.Unchanged)]
        public ModelState ModelState
        {
            get
            {
                return _ModelState;
            }
            private set
            {
                // A set made while another set is in progress is dropped, so an owner callback
                // that sets this state again cannot recurse.
                if (_IsModelStateSetting) return;
                _IsModelStateSetting = true;
                if (_ModelState != value)
                {
                    _ModelState = value;
                    //모델 상태 변경 알림
                    UpdateOwnerState();
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(ModelState)));
                }
                _IsModelStateSetting = false;
            }
        }
        /// <summary>
        /// 모델 상태 변경 이벤트 처리.
        /// </summary>
        private void UpdateOwnerState()
        {
            (_Owner as IModelInternal)?.SetModified();
        }
        void IModelInternal.SetAdded()
        {
            if (_UseTraceDataChanges == false) return;
            ModelState = ModelState.Added;
            _DeleteBeforeState = ModelState;
        }
        /// <summary>
        /// Only Unchanged moves to Modified, so an Added or Deleted collection keeps its state when
        /// items change.
        /// </summary>
        void IModelInternal.SetModified()
        {
            if (_UseTraceDataChanges == false) return;
            if (ModelState == ModelState.Unchanged)
            {
                ModelState = ModelState.Modified;
                _DeleteBeforeState = ModelState;
            }
        }
        /// <summary>
        /// Leaves _DeleteBeforeState alone, so InternalRestore can go back to the state held before
        /// deletion.
        /// </summary>
        void IModelInternal.SetDeleted()
        {
            if (_UseTraceDataChanges == false) return;
            ModelState = ModelState.Deleted;
        }
        /// <summary>
        /// Runs even with tracking off, and through the setter it notifies the owner if the state
        /// changes.
        /// </summary>
        void IModelInternal.InternalRestore()
        {
            ModelState = _DeleteBeforeState;
        }
        #endregion

        #region Events
        /// <summary>
        /// Replace fills both OldItems and NewItems, so it takes both branches. Move is not handled
        /// and only reaches the base.
        /// </summary>
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Replace:
                    if (_UseTraceDataChanges)
                    {
                        if (e.OldItems != null)
                        {
                            foreach (TModel item in e.OldItems)
                            {
                                //추가되었던 항목을 삭제하기 때문에 변경 없음
                                if (item.ModelState != ModelState.Added)
                                {
                                    //변경 추적을 하는 경우, 제거된 항목을 보존
                                    (item as IModelInternal)?.SetDeleted();
                                    // An Unchanged item that is removed becomes Deleted and is
                                    // kept here, while a removed Added item is just dropped.
                                    _DeletedItems.Add(item);
                                }
                                //순환참조 방지
                                (item as IModelInternal)?.SetOwner(null);
                            }
                        }
                    }
                    // New items are handled even with tracking off, so they take the current
                    // tracking setting and this owner.
                    if (e.NewItems != null)
                    {
                        foreach (TModel item in e.NewItems)
                        {
                            item?.UseTraceDataChanges(_UseTraceDataChanges);
                            if (_UseTraceDataChanges)
                            {
                                // Removing a tracked item and adding it back calls InternalRestore
                                // on it instead of SetAdded.
                                if (_DeletedItems.Contains(item))
                                {
                                    //이미 삭제된 항목을 다시 추가하면 컬렉션 자동으로 변경됨으로 상태 보정 처리
                                    _DeletedItems.Remove(item);
                                    (item as IModelInternal)?.InternalRestore();
                                }
                                else
                                {
                                    (item as IModelInternal)?.SetAdded();
                                }
                            }
                            //순환참조 방지
                            (item as IModelInternal)?.SetOwner(this);
                        }
                    }
                    (this as IModelInternal)?.SetModified();
                    break;
                // Clear raises Reset. Pending deletions are discarded and the state is set
                // directly to Unchanged, so a cleared collection reports no changes and its owner
                // is not notified.
                case NotifyCollectionChangedAction.Reset:
                    _DeletedItems.Clear();
                    _ModelState = ModelState.Unchanged;
                    break;
            }
            // The base event is raised after the bookkeeping, so handlers see the updated states.
            base.OnCollectionChanged(e);
        }
        #endregion

        #region Model Extensions
        /// <summary>
        /// 지정한 모델 상태에 해당하는 항목들을 반환합니다.
        /// </summary>
        /// <param name="state">모델 상태</param>
        public IEnumerable<TModel> GetChanges(ModelState state = ModelState.Changed)
        {
            // Kept deletions come first, and Union drops duplicates. An item matches when every
            // flag of its ModelState is also set in state.
            return _DeletedItems.Union(this)
                                .Where(item => item != null && state.HasFlag(item.ModelState));
        }
        #endregion

    }
}
