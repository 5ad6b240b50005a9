// Namespaces that the code names only in `using` lines: no type of theirs is used.
namespace GlobalBooker { }
namespace NordeRo.GlobalBooker.Classes { }
namespace NordeRo.GlobalBooker.DatabaseModels { }
namespace NordeRo.GlobalBooker.Dialogs { }
namespace NordeRo.GlobalBooker.Fragments.ListFragments { }
namespace NordeRo.GlobalBooker.ItemDecorations { }
namespace NordeRo.GlobalBooker.Logs { }
namespace NordeRo.GlobalBooker.NetworkOperations { }
namespace NordeRo.GlobalBooker.Networking.PanicAlarm { }
namespace NordeRo.GlobalBooker.Networking.Payments { }
namespace NordeRo.GlobalBooker.Networking.Userfaves { }
namespace NordeRo.GlobalBooker.Objects { }
namespace NordeRo.GlobalBooker.Resources.CustomStyling.CacheStyle { }
namespace NordeRo.GlobalBooker.Security { }
namespace NordeRo.Library.Models { }
namespace NordeRo.MapUtilBinding { }
