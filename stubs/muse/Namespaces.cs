// Stand-in for the in-house libraries whose namespaces src/ imports but from which it uses no type:
// only the namespaces have to exist.
namespace libWWW { }
namespace libCmd { }
namespace GameBase { }
namespace CustomEventSystem { }
namespace EvleMex { }
namespace Blade { }
namespace libVerInfo { }
namespace DataStruct { }
namespace DataTable { }
