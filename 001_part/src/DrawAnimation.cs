/*
 * Plays a sequence of textures on an iGUI image as a frame animation, driven by drawTexture being
 * called once per rendered frame, since it accumulates Time.deltaTime. A frame advances whenever
 * the accumulated time reaches 1/fps. After the last frame it holds there for residenceTime
 * seconds, then loops back to frame 0. The Object[] constructor also derives a display width from
 * the first texture's aspect ratio, which getWidth exposes with a cap.
 */
using UnityEngine;
using iGUI;

public class DrawAnimation
{
    #region Variables
    private iGUIImage showTex;
    private Object[] textures;
    private int fps;
    private float time;
    private int nowFram;
    private int mFrameCount;
    private float m_Width;
    private float waitTime;
    /// <summary>
    /// Seconds the last frame stays on screen before playback restarts at frame 0.
    /// </summary>
    private float residenceTime = 2f;
    #endregion
    #region Constructors
    public DrawAnimation(iGUIImage image, Texture[] texes, int fps)
    {
        if (image == null)
        {
            Debug.LogError("tex is null");
        }
        else
            showTex = image;
        if (texes.Length < 1)
        {
            Debug.LogError("Obj is null");
        }
        else
        {
            textures = texes;
            mFrameCount = texes.Length;
        }
        if (fps < 1 && fps > 60)
        {
            Debug.LogError("fps mast be bigger than 0 and smaller than 60");
        }
        else
            this.fps = fps;
    }
    public DrawAnimation(iGUIImage image, Object[] texes, int fps)
    {
        Debug.Log("texes.Length = " + texes.Length);
        if (image == null)
        {
            Debug.LogError("tex is null");
        }
        else
            showTex = image;
        if (texes.Length < 1)
        {
            Debug.LogError("Obj is null");
        }
        else
        {
            textures = texes;
            mFrameCount = texes.Length;
        }
        if (fps < 1 && fps > 60)
        {
            Debug.LogError("fps mast be bigger than 0 and smaller than 60");
        }
        else
            this.fps = fps;
        // Width keeps the first frame's aspect ratio at the image's current rect height; e.g. a
        // 200x100 texture on a rect 50 high gives 2 * 50 = 100.
        Texture2D texture = texes[0] as Texture2D;
        float aspectRatio = (texture.width + 0.0f) / (texture.height);
        m_Width = aspectRatio * image.rect.height;
    }
    
    #endregion
    #region Functions
    public float getWidth(float maxheight)
    {
        // Returns the smaller of the stored width and the given limit.
        return Mathf.Min(m_Width, maxheight);
    }
    
    public void drawTexture()
    {
        showTex.setEnabled(true);
        // The current index is shown before it advances, so a newly advanced frame appears on the
        // next call.
        showTex.image = textures[nowFram] as Texture;
        time += Time.deltaTime;
        // One frame period; e.g. fps 20 means a step every 0.05 seconds of accumulated time.
        if (time >= (1d / fps))
        {
            nowFram++;
            
            if (nowFram >= mFrameCount)
            {
                // Past the end, each step's time adds to waitTime and the index is held at the
                // last frame; e.g. at fps 10 and residenceTime 2, about twenty 0.1-second steps
                // pass before frame 0 returns.
                waitTime += time;
                if (waitTime >= residenceTime)
                {
                    nowFram = 0;
                    waitTime = 0;
                }
                else
                {
                    nowFram = mFrameCount - 1;
                }
            }
            // Reset to zero rather than reduced by the period, so any time beyond the period is
            // dropped.
            time = 0;
        }
    }

    public void hideImage()
    {
        showTex.setEnabled(false);
    }
    #endregion
}
