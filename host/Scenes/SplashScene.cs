using UnityEngine;

/// <summary>
/// The splash screen: two logo animators and a front sprite that fades, then the basic scene, which opens Home.
/// </summary>
public static class SplashScene
{
    public static void Register()
    {
        Player.RegisterScene("Splash", Build);
    }

    private static void Build()
    {
        var splash = SceneKit.Make<SplashScreen>("Splash");
        SceneKit.Set(splash, "_nextSceneName", "BasicComponent");
        SceneKit.Set(splash, "_lei31Animator", SceneKit.Make<Animator>("Lei31", splash.gameObject));
        SceneKit.Set(splash, "_x7Animator", SceneKit.Make<Animator>("X7", splash.gameObject));
        SceneKit.Set(splash, "_frontground", SceneKit.Make<SpriteRenderer>("Frontground", splash.gameObject));
    }
}
