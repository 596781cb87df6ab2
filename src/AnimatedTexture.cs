/*
 * Cycles the shared material's main texture through frames at fps frames per second, going back to
 * the first frame after the last.
 */
using UnityEngine;

public class AnimatedTexture : MonoBehaviour
{
    public float fps = 30.0f;
    public Texture2D[] frames;
    private int frameIndex;
    MeshRenderer rendererMy;
    private void Start()
    {
        rendererMy = GetComponent<MeshRenderer>();

        NextFrame();
        InvokeRepeating("NextFrame", 1 / fps, 1 / fps);
    }
    private void NextFrame()
    {
        rendererMy.sharedMaterial.SetTexture("_MainTex", frames[frameIndex]);
        frameIndex = (frameIndex + 1) % frames.Length;
    }
}
