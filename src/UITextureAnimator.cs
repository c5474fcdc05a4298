/*
 * Plays textures as a looping flipbook at speed frames per second and waits delay seconds after
 * each full pass. For example, 8 textures at speed 16 take half a second.
 */
using UnityEngine;

public class UITextureAnimator : MonoBehaviour
{
    public Texture2D[] textures;
    public float delay, speed;
    private UITexture tex;
    private float frame;
    private float lastFinish;
    void Start()
    {
        tex = GetComponent<UITexture>();
    }

    void Update()
    {
        if (Time.timeSinceLevelLoad > lastFinish + delay)
        {
            tex.mainTexture = textures[(int)(frame)];
            frame += Time.deltaTime * speed;
            if (frame >= textures.Length)
            {
                frame = 0;
                lastFinish = Time.timeSinceLevelLoad;
            }
        }
    }
}
