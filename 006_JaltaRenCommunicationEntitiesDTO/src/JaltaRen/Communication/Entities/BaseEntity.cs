/*
 * An abstract DataContract base with no members that every Field-attributed class here derives
 * from; its constructor is protected.
 */
using System.Runtime.Serialization;

namespace JaltaRen.Communication.Entities
{
    [DataContract()]
    public abstract class BaseEntity
    {
        protected BaseEntity()
        {
        }
    }
}
