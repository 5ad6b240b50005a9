// Namespaces the code imports that hold no type of their own.
namespace NordeRo.Helpers { }
namespace NordeRo.GlobalBooker.Helpers { }
