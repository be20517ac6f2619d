/*
 * Rescales an object's local x by the ratio of the screen aspect to Reference_Aspect and applies
 * it 0.05 seconds after Start.
 */
using UnityEngine;

public class RepositionX : MonoBehaviour
{
    public float Reference_Aspect = 1.33333f;
    private float screen_width;
    private float screen_height;
    Vector3 pos;
    public bool Reposition;
    Transform _transform;

    
    void DelayRepos()
    {
        _transform.localPosition = pos;
    }
    void Start()
    {
        _transform = transform;
        screen_width = Screen.width;
        screen_height = Screen.height;
        pos = _transform.localPosition;
        if (Reposition)
        {
            float ref_aspect = screen_width / screen_height;
            // Example: x = 3 at 1920x1080 gives 1.7778 * (3 / 1.33333), about 4.0.
            pos.x = ref_aspect * (pos.x / Reference_Aspect);
            Invoke("DelayRepos", 0.05f);
        }
    }
}
