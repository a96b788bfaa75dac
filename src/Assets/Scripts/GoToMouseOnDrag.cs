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
        transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }
}
