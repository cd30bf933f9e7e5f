// The start: does the engine's part and no more. It builds the scene as the Inspector would,
// plays a few frames, then a frame with the back key (Escape) pressed.
using System;
using UnityEngine;

GameObject ads = new GameObject();
AdmobAds admobAds = ads.AddComponent<AdmobAds>();
admobAds.androidBanner = AdsManager.BANNER_ID;
admobAds.androidInterstitial = AdsManager.INTERSTITIAL_ID;
admobAds.androidVideoAd = "ca-app-pub-XXXXXXXXXXXXXXXX/VVVVVVVVVV";
ads.AddComponent<AdsManager>();

GameObject menu = new GameObject();
menu.AddComponent<MainMenuManager>().subMenus = new[] { new GameObject(), new GameObject() };
menu.AddComponent<LevelSelectionMenuManager>();
menu.AddComponent<PlayerDataController>();
menu.AddComponent<BackController>();

GameObject road = new GameObject();
Renderer roadRenderer = road.AddComponent<Renderer>();
scrollUv scroll = road.AddComponent<scrollUv>();
road.AddComponent<EasyRoads3DTerrainID>().terrainid = "terrain-1";

const int frames = 30;
for (int frame = 0; frame < frames; frame++)
{
    Engine.PlayFrame(1f / 60f);
}
Console.WriteLine("Texture offset after " + frames + " frames: " + roadRenderer.material.GetTextureOffset(scroll.textureName));

Console.WriteLine("Back key pressed:");
Engine.PlayFrame(1f / 60f, KeyCode.Escape);
