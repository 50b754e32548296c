/*
 * Base for value accessors bound to one model instance; subclasses read and write a value through
 * Model.
 */
using Telvenor.Core.ValueAccess;

namespace Telvenor.Core.Model.ValueAccess
{
    public abstract class ModelProperyValueAccess<T, M> : IValueAccess<T>
    {
        public abstract T GetValue();
        public abstract void SetValue(T value);
        public M Model { get; private set; }
        /// <summary>
        /// Model is set only here and cannot be replaced afterwards.
        /// </summary>
        public ModelProperyValueAccess(M model)
        {
            this.Model = model;
        }
    }
}
