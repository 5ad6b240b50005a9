using System;
using Realms;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// A server item given by identifier and display name (fleet, car type, remark, option).
    /// </summary>
    [Preserve(AllMembers = true)]
    public class NameIdentifierPair : RealmObject, ICloneable
    {
        public string Identifier { get; set; }

        public string Name { get; set; }

        public object Clone()
        {
            return new NameIdentifierPair
            {
                Identifier = Identifier?.Clone() as string,
                Name = Name?.Clone() as string
            };
        }
    }
}
