namespace ManagedMaterialInfo
{
    /// <summary>
    /// A realWorldScaleX_cm of 50 means the texture map spans 50 cm horizontally.
    /// </summary>
    public class TextureInformation
    {
        public string path;

        // U/V scale factor should produce this many centimetres of texture coords across the texture map.
        public double realWorldScaleX_cm, realWorldScaleY_cm;
    };

    public class MaterialInformation
    {
        public TextureInformation diffuse, bump, alpha;
    }

    public class MaterialInformationParserInterface
    {

    }
}
