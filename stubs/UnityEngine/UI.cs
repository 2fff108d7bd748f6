// Stand-in for the Unity engine's UI and EventSystems namespaces, which the scripts only name in
// their using lines: one empty type each, so that the namespaces exist.
namespace UnityEngine.UI
{
	public class Text
	{
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem
	{
	}
}
