// A plain stand-in of Unity's analytics and advertisement services: the scripts only name their
// namespaces in using lines. Compiled with the game, since a namespace without types is not seen
// across assemblies.
namespace UnityEngine.Analytics
{
}

namespace UnityEngine.Advertisements
{
}
