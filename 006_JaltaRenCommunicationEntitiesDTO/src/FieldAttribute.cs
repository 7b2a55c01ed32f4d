using System;

namespace JaltaRen.Communication.Entities.DTO
{
    /// <summary>
    /// Names the database column that a property maps to.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class FieldAttribute : Attribute
    {
        public string Name { get; private set; }

        public FieldAttribute(string name)
        {
            this.Name = name;
        }
    }
}
