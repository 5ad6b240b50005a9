using System;
using Realms;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// The taxi company a customer registered with, kept in the app-data realm.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class TaxiCompanyDetails : RealmObject, ICloneable
    {
        public string Name { get; set; }

        public object Clone()
        {
            return new TaxiCompanyDetails { Name = Name?.Clone() as string };
        }

        public void Update(TaxiCompanyDetails taxiCompany, Realm realm)
        {
            realm.Write(() => Name = taxiCompany.Name?.Clone() as string);
        }
    }
}
