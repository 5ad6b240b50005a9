// Namespaces the code imports that hold no type of their own.
namespace NordeRo.GlobalBooker.Models.BookingEvents { }
namespace NordeRo.GlobalBooker.Models.Exceptions { }
namespace NordeRo.GlobalBooker.Models.Exceptions.WalletErrors { }
namespace NordeRo.GlobalBooker.ViewModels { }
