using UnityEngine;
 
/// <summary>
/// ExecuteInEditMode makes the component run in the editor too; the class itself has no members.
/// </summary>
[ExecuteInEditMode]
[AddComponentMenu("Mesh/Edit Pivot")]
public class EditPivotBehaviour : MonoBehaviour {
}
