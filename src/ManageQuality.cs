/*
 * Applies a quality level to every terrain, the main camera and global render settings, and drives
 * a shared once-per-second refresh flag. Start maps Config.Quality values -1, 0 and 1 to factors
 * 0, 0.5 and 1 for SetQuality; any other value leaves the settings untouched. Update raises
 * Config.refreshObjectQuality for a single frame each time the accumulated time passes
 * refreshObjectQualityHZ. Other code can trigger that early by setting
 * Config.refreshObjectQualityTime high, as ManageMission.SpawnCar does with 999.
 */
using UnityEngine;

public class ManageQuality : MonoBehaviour
{

    Vector3 PixelError_C;
    Vector2 BaseMapDistance_C;
    Vector2 TreeDistance_C;
    Vector2 TreeBillboard_C;
    Vector2 TreeFadeBillboard_C;
    Vector3 ObjectDistance_C;
    Vector3 CameraDistance_C;
    Vector3 GrassDistance_C;

    float PixelError;
    float BaseMapDistance;
    float TreeDistance;
    float TreeBillboard;
    float TreeFadeBillboard;
    float CameraDistance;
    float ObjectDistance;
    float GrassDistance;

    bool Fog;
    bool Anisotropic;

    public float InitQuality = 1;

    private Terrain[] allTerrain;
    Camera mainCamera;

    float refreshObjectQualityHZ = 1f;

    void Awake()
    {
        Config.refreshObjectQualityTime = refreshObjectQualityHZ;
        allTerrain = FindObjectsOfType<Terrain>();
        mainCamera = Camera.main;



        // Low and high ends for the settings blended with Mathf.Lerp, while the Vector3 tables go
        // through Utils.QualityToV3.
        PixelError_C = new Vector3(100, 20, 10);
        BaseMapDistance_C = new Vector2(200, 300);
        TreeDistance_C = new Vector2(500, 2000);
        TreeBillboard_C = new Vector2(20, 40);
        TreeFadeBillboard_C = new Vector2(10, 20);
        GrassDistance_C = new Vector3(0, 0, 150);
        ObjectDistance_C = new Vector3(300, 500, 600);
        CameraDistance_C = new Vector3(1500, 2500, 3000);
        Anisotropic = false;
    }
    void Start()
    {
        if (Config.Quality == -1) this.SetQuality(0);
        if (Config.Quality == 0) this.SetQuality(.5f);
        if (Config.Quality == 1) this.SetQuality(1);
    }

    void Update()
    {
        Config.refreshObjectQualityTime += Time.deltaTime;

        // The flag lasts exactly one frame, because on the next frame the timer is below the
        // period again and the else branch clears it.
        if (Config.refreshObjectQualityTime > refreshObjectQualityHZ)
        {
            Config.refreshObjectQuality = true;
            Config.refreshObjectQualityTime = 0;

        }
        else
        {
            if (Config.refreshObjectQuality) Config.refreshObjectQuality = false;
        }
    }

    public void SetQuality(float i)
    {
        if (Config.DEBUG) Debug.Log("QUALITY : " + i);

        PixelError = Utils.QualityToV3(PixelError_C);
        // Mathf.Lerp clamps i into 0 to 1. At 0.5, TreeDistance is 500 + (2000 - 500) × 0.5 = 1250
        // and BaseMapDistance is 250.
        BaseMapDistance = Mathf.Lerp(BaseMapDistance_C.x, BaseMapDistance_C.y, i);
        TreeDistance = Mathf.Lerp(TreeDistance_C.x, TreeDistance_C.y, i);
        TreeBillboard = Mathf.Lerp(TreeBillboard_C.x, TreeBillboard_C.y, i);
        TreeFadeBillboard = Mathf.Lerp(TreeFadeBillboard_C.x, TreeFadeBillboard_C.y, i);
        GrassDistance = Utils.QualityToV3(GrassDistance_C);
        CameraDistance = Utils.QualityToV3(CameraDistance_C);
        ObjectDistance = Utils.QualityToV3(ObjectDistance_C);
        // Fog ends up off at every level, and anisotropic filtering is switched off only below
        // 0.5.
        Fog = false;
        Anisotropic = true;

        if (i < .5f)
        {
            Fog = false;
            Anisotropic = false;
        }

        foreach (Terrain ter in allTerrain)
        {
            ter.heightmapPixelError = PixelError;
            ter.basemapDistance = BaseMapDistance;
            ter.treeDistance = TreeDistance;
            ter.treeBillboardDistance = TreeBillboard;
            ter.treeCrossFadeLength = TreeFadeBillboard;
            // A grass distance of 0 also sets detail density to 0, so no grass is drawn.
            if (GrassDistance > 0)
            {
                ter.detailObjectDensity = 1f;
            }
            else
            {
                ter.detailObjectDensity = 0;
            }
            ter.detailObjectDistance = GrassDistance;
        }


        Config.ObjectDistance = ObjectDistance;
        mainCamera.farClipPlane = CameraDistance;
        // Only an exact 0, which Start passes for Quality -1, selects VertexLit.
        if (i == 0) mainCamera.renderingPath = RenderingPath.VertexLit;
        else mainCamera.renderingPath = RenderingPath.Forward;
        RenderSettings.fog = Fog;
        if (Anisotropic) QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
        else QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;


    }

}
