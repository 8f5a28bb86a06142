using UnityEngine;

public class GloveShadow : MonoBehaviour
{
    private Transform gloveTrans;
    private float Ymin = 0.3f;
    private float Ymax = 2.35f;
    // Use this for initialization
    void Start()
    {
        gloveTrans = GameObject.FindGameObjectWithTag("Gloves").transform;
    }

    // Update is called once per frame
    void Update()
    {
        // Alpha grows as the gloves drop: 0.15 at y 2.35, 0.5 at y 0.3, the GlovesMove clamp band.
        GetComponent<Renderer>().material.SetColor("_Color", new Vector4(1f, 1f, 1f, 0.15f + (Ymax - gloveTrans.position.y) / (Ymax - Ymin) * (0.5f - 0.15f)));

    }
}
