// Namespace the code imports that holds no type of its own.
namespace NordeRo.GlobalBooker.Utilities { }
