using System;

namespace LanteMex.Core.Common.ViewInjection
{
    /// <summary>
    /// Hooks a method (object sender, EventArgs e) to the Click event of the view with the given id.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class InjectOnClickAttribute : Attribute
    {
        public InjectOnClickAttribute(int id)
        {
            Id = id;
        }

        public int Id { get; private set; }
    }
}
