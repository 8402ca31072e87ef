using UnityEngine;

/// <summary>
/// Scrolls leftward when speed is negative; once x reaches PontoDeDestino or below it snaps back to
/// PontoOriginal, so the loop needs PontoDeDestino &lt; PontoOriginal.
/// </summary>
public class MoveBackground : MonoBehaviour
{
    public float speed;
    float x;
    public float PontoDeDestino;
    public float PontoOriginal;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        x = transform.position.x;
        x += speed * Time.deltaTime;
        transform.position = new Vector3(x, transform.position.y, transform.position.z);

        if (x <= PontoDeDestino)
        {
            x = PontoOriginal;

            transform.position = new Vector3(x, transform.position.y, transform.position.z);
        }
    }
}
