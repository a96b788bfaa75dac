using UnityEngine;

public class GoToMouseOnDrag : MonoBehaviour
{

    [SerializeField]
    GameObject dragPoint;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseDrag()
    {
        var point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // The converted point carries the camera's depth, so restore this object's own z.
        point.z = transform.position.z;
        transform.position = point;
    }
}
