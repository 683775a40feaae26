using UnityEngine;

public class EnvironmentCamera : MonoBehaviour
{
    public Transform target;
    public bool shouldTrack = false;
    public float distance = 10.0f;//how far the camera is from the target
    public float height = 5f;//how high the camera will be during the target's movement
    public float heightDamping = 2.0f;//how fast the camera will adjust to its height
    public float rotationDamping = 3.0f;//how fast the camera will adjust

    private Vector3 initialCameraPosition, initialCameraAngles;

    void LateUpdate()
    {
        if (editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.BEARD_MENU || editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.HAIR_MENU || editPlayerMenuListener.customMenuState == editPlayerMenuListener.customPlayerMenuState.MOUSTACHE_MENU)
        {
            float wantedRotationAngle = target.eulerAngles.y;
            float wantedHeight = target.position.y + height;

            Vector3 rotation = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z);
            float currentRotationAngle = transform.eulerAngles.y;
            float currentHeight = transform.position.y;//get the current values
            currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);//gradually move from current height to wanted height
            Quaternion currentRotation = Quaternion.Euler(rotation.x, rotation.y, rotation.z);
        
            transform.position = target.position;
            transform.position -= currentRotation * Vector3.forward * distance;// the camera is the distance away on the horizontal plane
        
            transform.position = new Vector3(0, currentHeight, transform.position.z);//set the camera height
        
            transform.LookAt(target, Vector3.up);
        }
        else
        {
            transform.position = Vector3.Lerp(gameObject.transform.position, initialCameraPosition, heightDamping * Time.deltaTime);
            transform.rotation = Quaternion.Euler(initialCameraAngles.x, initialCameraAngles.y, initialCameraAngles.z);
        }
    }

    void Start()
    {
        initialCameraPosition = gameObject.transform.position;
        initialCameraAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z);
    }

    // Update is called once per frame
    void Update()
    {
        transform.rotation = Quaternion.Euler(0, -168, -3);
    }
}
