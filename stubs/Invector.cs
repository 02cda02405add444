// Stand-in for the Invector third-person controller package: the types that the game's Invector
// scripts name, with no members.
using UnityEngine;

namespace Invector
{
	public class vMonoBehaviour : MonoBehaviour
	{
	}

	public class vTriggerGenericAction
	{
	}

	public class vEquipArea
	{
	}

	public class vItem
	{
	}

	public class vHandler
	{
	}

	public class vItemAttributes
	{
	}
}
