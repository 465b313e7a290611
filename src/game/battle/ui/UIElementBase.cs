/*
 * Forwards Unity's Start to an overridable OnStart hook for subclasses.
 */
using UnityEngine;

namespace game.battle.ui
{
	public abstract class UIElementBase : MonoBehaviour
	{
		private void Start()
		{
			OnStart();
		}

		protected virtual void OnStart()
		{
		}
	}
}
