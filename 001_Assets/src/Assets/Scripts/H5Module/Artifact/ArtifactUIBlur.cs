/*
 * Full-screen blur pass: the source is shrunk by m_downSample, blurred m_iterations times with a
 * material built from BlurShader, and written to the destination. The gray and power values go to
 * the shader unchanged. Awake must run before the first render so that Mat exists.
 */
using UnityEngine;
using Shark;

public class ArtifactUIBlur : ComponentBase
{
    protected string ShaderName { get { return "Custom/Gaussian Blur"; } }

    [Range(1f, 8f)]
    [SerializeField]
    public int m_downSample = 2;

    [Range(0f, 4f)]
    [SerializeField]
    public int m_iterations = 3;

    [Range(0.2f, 3f)]
    [SerializeField]
    public float m_blurSpread = 0.6f;

    public Shader BlurShader;
    [Range(0f, 1f)]
    public float m_GrayRange;

    [Range(0f, 6f)]
    public float m_PowerX;

    [Range(0f, 3f)]
    public float m_PowerY;

    Material Mat;


    public  override void Awake()
    {
        // Built once here and reused on every frame.
        Mat= new Material(BlurShader);
    }

    protected void OnRenderImage(RenderTexture src, RenderTexture dest)
   {

        // Integer division, so a 1920x1080 source with m_downSample 2 blurs at 960x540.
        int width = src.width / m_downSample;
        int height=src.height / m_downSample;


        RenderTexture buffer0 = RenderTexture.GetTemporary(width,height);

        RenderTexture buffer1 = RenderTexture.GetTemporary(width, height);

        buffer0.filterMode = FilterMode.Bilinear;
        buffer1.filterMode = FilterMode.Bilinear;

        // Copying into the smaller buffer is the downsample; bilinear filtering smooths the
        // reduction.
        Graphics.Blit(src, buffer0);





        Mat.SetFloat(ShaderProp.GrayRange, m_GrayRange);
        Mat.SetFloat(ShaderProp.PowerX, m_PowerX);
        Mat.SetFloat(ShaderProp.PowerY, m_PowerY);
        // Each pass blurs buffer0 into buffer1 and copies it back, so buffer0 always holds the
        // latest result. With m_iterations 0 the output is only the downsampled copy.
        for (int i = 0; i < m_iterations; i++)
        {
            // The spread widens per pass: with m_blurSpread 0.6, the passes use 1.0, 1.6 and 2.2.
            Mat.SetFloat(ShaderProp.BlurSpread, 1.0f + i * m_blurSpread);

            Graphics.Blit(buffer0, buffer1, Mat);

            Graphics.Blit(buffer1, buffer0);
        }

        Graphics.Blit(buffer0, dest);

        // Both temporary textures go back to Unity's pool every frame once the result is in dest.
        RenderTexture.ReleaseTemporary(buffer0);
        RenderTexture.ReleaseTemporary(buffer1);
   }
}
