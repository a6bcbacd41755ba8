/*
 * Tests of the quality settings, each setting Config.Quality before waking the game so the new
 * scene reads it. They check the three-way pick from a vector, the tree distance applied on wake,
 * that one SetQuality call writes terrain, camera, fog and filtering values, and when the refresh
 * flag is raised across frames.
 */
using UnityEngine;
using Xunit;

public class QualityTests
{
    [Fact]
    public void QualityToV3PicksLowMiddleOrHigh()
    {
        Vector3 v = new Vector3(1, 2, 3);
        // Quality -1 picks x, 0 picks y and 1 picks z.
        Config.Quality = -1;
        Assert.Equal(1, Utils.QualityToV3(v));
        Config.Quality = 0;
        Assert.Equal(2, Utils.QualityToV3(v));
        Config.Quality = 1;
        Assert.Equal(3, Utils.QualityToV3(v));
    }

    [Fact]
    public void WakingAppliesTheSavedQualityOrLeavesTheSettings()
    {
        // Each pair is a saved quality and the tree distance expected after waking; quality 2
        // expects 0.
        foreach ((int quality, float trees) in new[] { (-1, 500f), (0, 1250f), (1, 2000f), (2, 0f) })
        {
            Config.Quality = quality;
            Scene scene = Game.Wake();
            Assert.Equal(trees, scene.Terrain.treeDistance);
        }
        // Checked after the last wake, with quality 2, so waking must leave the camera's defaults.
        Assert.Equal(RenderingPath.UsePlayerSettings, Camera.main.renderingPath);
        Assert.Equal(0, Camera.main.farClipPlane);
    }

    [Fact]
    public void SetQualityAppliesEverySetting()
    {
        Config.Quality = 1;
        Scene scene = Game.Wake();
        Terrain terrain = scene.Terrain;
        // Fog is set on and filtering off first, so the asserts can see SetQuality change both.
        RenderSettings.fog = true;
        QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
        scene.Quality.SetQuality(.5f);
        // Expected values for .5, in order: pixel error, basemap, tree, billboard, cross-fade,
        // detail density, detail distance.
        Assert.Equal(new[] { 10, 250, 1250, 30, 15, 1, 150f }, new[] { terrain.heightmapPixelError, terrain.basemapDistance,
            terrain.treeDistance, terrain.treeBillboardDistance, terrain.treeCrossFadeLength, terrain.detailObjectDensity, terrain.detailObjectDistance });
        Assert.Equal(600, Config.ObjectDistance);
        Assert.Equal(3000, Camera.main.farClipPlane);
        Assert.Equal(RenderingPath.Forward, Camera.main.renderingPath);
        Assert.False(RenderSettings.fog);
        Assert.Equal(AnisotropicFiltering.Enable, QualitySettings.anisotropicFiltering);

        // A very low value still keeps Forward but turns filtering off.
        scene.Quality.SetQuality(.01f);
        Assert.Equal(RenderingPath.Forward, Camera.main.renderingPath);
        Assert.Equal(AnisotropicFiltering.Disable, QualitySettings.anisotropicFiltering);

        Config.Quality = 0;
        Config.DEBUG = true;
        // Debug mode must be on for SetQuality to print its level.
        string printed = Game.Printed(() => scene.Quality.SetQuality(0));
        Config.DEBUG = false;
        Assert.Contains("QUALITY : 0", printed);
        Assert.Equal(0, terrain.detailObjectDensity);
        Assert.Equal(0, terrain.detailObjectDistance);
        Assert.Equal(RenderingPath.VertexLit, Camera.main.renderingPath);
    }

    [Fact]
    public void TheRefreshFlagIsUpForOneFrameEachSecondAndAfterARespawn()
    {
        Scene scene = Game.Wake(s => s.Mission.DontSpawnMission = true);
        int up = 0;
        bool last = false;
        // Three seconds of 64 frames should raise the flag three times, never on two frames in a
        // row.
        for (int frame = 0; frame < 64 * 3; frame++)
        {
            EngineHost.Wait(EngineHost.Frame);
            Assert.False(last && Config.refreshObjectQuality);
            last = Config.refreshObjectQuality;
            if (last) up++;
        }
        Assert.Equal(3, up);

        EngineHost.Wait(EngineHost.Frame);
        // Aborting the mission respawns, and the flag must be up a frame later.
        scene.Click("onClickAbortMission");
        EngineHost.Wait(EngineHost.Frame);
        Assert.True(Config.refreshObjectQuality);
    }
}
