/*
 * Spawns chipPrefab where a left click's camera ray hits a collider on this object's own layer.
 */
using UnityEngine;

public class ChipPlacer : MonoBehaviour {
    public GameObject chipPrefab;

    protected int layer;
    protected RaycastHit hit;

    void Start() {
        // The shift turns the layer index into a mask, so the raycast tests only that one layer.
        layer = 1 << gameObject.layer;
    }

    void Update() {
        if (Input.GetMouseButtonDown(0) && 
            Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, float.PositiveInfinity, layer)) {
                Instantiate(chipPrefab,hit.point,Quaternion.Euler(Vector3.right * -90f));
        }
    }
}
