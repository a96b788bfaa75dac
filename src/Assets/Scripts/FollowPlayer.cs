using UnityEngine;

public class FollowPlayer : MonoBehaviour
{

    [SerializeField]
    Launcher player;
    
    float deltaPos = 5f;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Moves only once the vertical gap exceeds deltaPos (5 units); x is kept and z is forced
        // to -10.
        if (Mathf.Abs(gameObject.transform.position.y - player.gameObject.transform.position.y) > deltaPos)
        {
            transform.position = new Vector3(transform.position.x, player.gameObject.transform.position.y, -10f);
        }
    }
}
