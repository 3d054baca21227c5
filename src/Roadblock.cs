using UnityEngine;

/// <summary>
/// Marks a tutorial roadblock, which TeachBlockFactory places and RoadBlockTeachFactory moves.
/// </summary>
public class Roadblock : MonoBehaviour {
}
