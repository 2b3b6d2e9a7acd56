using System;

namespace LanteMex.Core.Common.ViewInjection
{
    /// <summary>
    /// Binds a field to the view with the given id (see ViewInjectionUtil).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class InjectViewAttribute : Attribute
    {
        public InjectViewAttribute(int id)
        {
            Id = id;
        }

        public int Id { get; private set; }
    }
}
