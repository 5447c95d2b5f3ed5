// Stand-ins for the UnityScript runtime namespaces that RotateTowardTarget imports; it uses nothing in them.
namespace Boo.Lang.Runtime { }
namespace UnityScript.Lang { }
