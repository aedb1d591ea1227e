/*
 * Gives models self-tracked edit state. ModelState moves between Unchanged, Added, Modified and
 * Deleted as the model is changed. Each state change also calls SetModified on the model's owner,
 * so edits climb through nested models. Tracing stays off until UseTraceDataChanges turns it on
 * for the model and for each property value implementing IModelBase; changes made before that
 * leave the state alone. AcceptChanges resets a model to Unchanged, and KeyCompareExpression
 * builds a predicate matching another model's [Key] properties.
 */
using HotChocolate;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq.Expressions;
using System.Reflection;
using System.Text.Json.Serialization;
using Newtonsoft.Json;

namespace Talletro.Shared.Models
{
    public class ModelBase : NotifyPropertyChangeObject, IModelBase, IModelInternal
    {
        /// <summary>
        /// 생성자
        /// </summary>
        public ModelBase()
        {

        }

        /// <summary>
        /// Kept out of both JSON serializers, the GraphQL schema and database mapping. The private
        /// setter routes every change through SetModelState.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore, System.Text.Json.Serialization.JsonIgnore, ReadOnly(true), GraphQLIgnore, NotMapped, Display(AutoGenerateField = false), DefaultValue(ModelState.Unchanged)]
        public ModelState ModelState { get => _ModelState; private set => SetModelState(value); }

        private bool _IsModelStateSetting = false;
        private ModelState _ModelState = ModelState.Unchanged;

        /// <summary>
        /// Holds the state that InternalRestore returns to. SetDeleted leaves it untouched, so a
        /// restore undoes a delete.
        /// </summary>
        [DefaultValue(ModelState.Unchanged)] internal ModelState _DeleteBeforeState = ModelState.Unchanged;
        private bool _IsSetUseTraceDataChangesRunning = false;
        private bool _IsAcceptChangesRunning = false;
        internal bool _UseTraceDataChanges = false;
        /// <summary>
        /// The parent model, set when this model is about to be assigned as a property value of
        /// another ModelBase.
        /// </summary>
        internal object _Owner;


        #region =========================================== 공통 컬럼 =============================================
        [Display(Name = "생성 계정")]
        [ReadOnly(true)]
        [Column(Order = 90)]
        public string CreatedBy
        {
            get => base.Get<string>();
            set => base.Set(value);
        }

        [Display(Name = "생성 일시")]
        [ReadOnly(true)]
        [Column(Order = 91)]
        public DateTime? CreatedOn
        {
            get => base.Get<DateTime?>();
            set => base.Set(value);
        }

        [Display(Name = "수정 계정")]
        [ReadOnly(true)]
        [Column(Order = 92)]
        public string LastModifiedBy
        {
            get => base.Get<string>();
            set => base.Set(value);
        }

        [Display(Name = "수정 일시")]
        [ReadOnly(true)]
        [Column(Order = 93)]
        public DateTime? LastModifiedOn
        {
            get => base.Get<DateTime?>();
            set => base.Set(value);
        }
        #endregion
        public bool IsTracingDataChanges()
        {
            return _UseTraceDataChanges;
        }

        /// <summary>
        /// TraceDataChanges
        /// </summary>
        /// <param name="use">사용여부</param>
        public void UseTraceDataChanges(bool use = true)
        {
            if (_UseTraceDataChanges != use)
                _UseTraceDataChanges = use;

            // The flag is updated before this check, so a reentrant call still sets it. The
            // property walk, however, runs once per instance, which stops cycles such as a child
            // whose property points back at its parent.
            if (_IsSetUseTraceDataChangesRunning)
                return;

            _IsSetUseTraceDataChangesRunning = true;

            foreach (var prop in this.GetType().GetProperties())
            {
                (prop.GetValue(this) as IModelBase)?.UseTraceDataChanges(use);
            }
            _IsSetUseTraceDataChangesRunning = false;
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            // A change to ModelState itself is not counted as an edit, so state updates don't call
            // SetModified.
            if (e.PropertyName != nameof(ModelState))
                (this as IModelInternal)?.SetModified();
        }

        protected override bool OnPropertyChanging(QueryPropertyChangingEventArgs e)
        {
            var modelBase = e.GetNewValue() as IModelInternal;
            // When the value returned by e.GetNewValue() implements IModelInternal, this model
            // becomes its owner.
            modelBase?.SetOwner(this);

            return base.OnPropertyChanging(e);
        }

        /// <summary>
        /// DataModel의 상위 모델 객체를 반환
        /// </summary>
        /// <returns></returns>
        public object GetOwner() => _Owner;

        void IModelInternal.SetOwner(object owner) => _Owner = owner;
        void IModelInternal.SetState(ModelState state) => ModelState = state;

        /// <summary>
        /// Added, Modified, Deleted 상태정보를 Unchanged 상태로 변경한다.
        /// 보통 DB 저장이 완료된 뒤, 상태 정보를 리셋해줘야 하는데, 이 때 호출하면 된다.
        /// </summary>
        public void AcceptChanges()
        {
            if (_IsAcceptChangesRunning)
                return;

            _IsAcceptChangesRunning = true;

            // Only this model is reset; nested models keep their state. Because the state change
            // calls the owner's SetModified, accepting a child after its owner turns a tracing,
            // Unchanged owner back to Modified, so accept children first.
            ModelState = ModelState.Unchanged;
            _DeleteBeforeState = ModelState;

            _IsAcceptChangesRunning = false;
        }

        private void SetModelState(ModelState value)
        {
            // This reentry guard ignores any assignment made during the owner update or the change
            // notification instead of recursing.
            if (_IsModelStateSetting)
                return;

            _IsModelStateSetting = true;

            if (_ModelState != value)
            {
                _ModelState = value;
                // Every actual change, including one back to Unchanged, calls SetModified on the
                // owner. The owner's resulting state change in turn reaches its own owner.
                UpdateOwnerState();
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ModelState)));
            }

            _IsModelStateSetting = false;
        }
        void IModelInternal.SetAdded()
        {
            if (_UseTraceDataChanges == false)
                return;

            // Recording Added here means that a later delete followed by a restore returns the
            // model to Added.
            ModelState = ModelState.Added;
            _DeleteBeforeState = ModelState;
        }

        void IModelInternal.SetModified()
        {
            if (_UseTraceDataChanges == false)
                return;

            // Only Unchanged moves to Modified; Added and Deleted models keep their state.
            // ModelState is set before LastModifiedOn (local time), so if that assignment raises a
            // change, the re-entered call finds the model no longer Unchanged.
            if (ModelState == ModelState.Unchanged)
            {
                ModelState = ModelState.Modified;

                LastModifiedOn = DateTime.Now;

                _DeleteBeforeState = ModelState;
            }
        }

        void IModelInternal.SetDeleted()
        {
            if (_UseTraceDataChanges == false)
                return;

            // Leaves _DeleteBeforeState as it was. Example: an Unchanged model is edited and
            // becomes Modified, which is remembered; it is then deleted and becomes Deleted.
            // InternalRestore puts it back to Modified.
            ModelState = ModelState.Deleted;
        }

        /// <summary>
        /// This is not gated by tracing, so a restore works even after tracing is turned off.
        /// </summary>
        void IModelInternal.InternalRestore() => ModelState = _DeleteBeforeState;

        public static Expression<Func<T, bool>> KeyCompareExpression<T>(Expression<Func<T>> target) where T : ModelBase
        {
            // Builds one equality per [Key] property. For a Message m, the result is s =>
            // s.CultureCode == m.CultureCode And s.MessageId == m.MessageId.
            var parameter = Expression.Parameter(typeof(T), "s");
            BinaryExpression condition = null;
            // target is compiled and run only to find its runtime type. The predicate refers to
            // target.Body, so the key values are read each time the predicate is evaluated. Each
            // key property must also exist on T, or Expression.Property throws.
            foreach (PropertyInfo item in target.Compile().Invoke().GetType().GetProperties())
            {
                if (Attribute.IsDefined(item, typeof(KeyAttribute)))
                {
                    if (condition == null)
                    {
                        condition = Expression.Equal(Expression.Property(parameter, item.Name), Expression.Property(target.Body, item.Name));
                    }
                    else
                    {
                        // Expression.And on bool operands is a logical AND without
                        // short-circuiting.
                        condition = Expression.And(condition, Expression.Equal(Expression.Property(parameter, item.Name), Expression.Property(target.Body, item.Name)));
                    }
                }
            }

            // With no [Key] property, condition stays null and Expression.Lambda throws
            // ArgumentNullException.
            return Expression.Lambda<Func<T, bool>>(condition, parameter);
        }

        private void UpdateOwnerState() => (_Owner as IModelInternal)?.SetModified();
    }
}
