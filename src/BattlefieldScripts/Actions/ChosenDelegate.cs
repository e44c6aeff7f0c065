/*
 * A callback that takes FieldMonster values keyed by Vector2 and returns nothing.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BattlefieldScripts.Actions
{
	public delegate void ChosenDelegate(Dictionary<Vector2, FieldMonster> monsters);
}
