/*
 * Runs several small effect components through simulated frames and checks their timers, then the
 * helpers that keep one object across loads, spawn particle copies and switch buttons, drags and
 * renderers. Each test builds objects with Make, advances time with Engine.Step or Run, and
 * asserts at chosen moments, so every expected state depends on the summed elapsed time. The last
 * test also covers the RemoveAds purchase check in PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class EffectsTests : World
{
    [Fact]
    public void EffectsEndOrRepeatOnTheirTimers()
    {
        // Both effects get a 1 s particle duration below; burst must be destroyed when it ends,
        // while sparks, with OnlyDeactivate set, must only be switched off.
        CFX_AutoDestructShuriken burst = Make<CFX_AutoDestructShuriken>("burst"), sparks = Make<CFX_AutoDestructShuriken>("sparks");
        sparks.OnlyDeactivate = true;
        foreach (CFX_AutoDestructShuriken effect in new[] { burst, sparks })
        {
            effect.GetComponent<ParticleSystem>().duration = 1;
            effect.GetComponent<ParticleSystem>().Play();
        }
        deactivationAfterTime hint = Make<deactivationAfterTime>("hint");
        hint.endTime = 2;
        Toggle_Sprite toggle = Make<SpriteRenderer>("star").gameObject.AddComponent<Toggle_Sprite>();
        toggle.spritesToToggle = new[] { new Sprite("rest"), new Sprite("shine") };
        toggle.gameObject.AddComponent<AudioSource>();
        Eye_Blinking eye = Make<SpriteRenderer>("eye").gameObject.AddComponent<Eye_Blinking>();
        Shaky shaky = Make<Shaky>("bell", 3, 0);
        shaky.floatUpto = 0.5f;
        // Elapsed time is 0.1 + 0.7 = 0.8 s at the first group of asserts, 1.2 s at the second and
        // 2.1 s at the third.
        Engine.Step(0.1f);
        Run(0.7f);
        Assert.False(eye.GetComponent<SpriteRenderer>().enabled);
        // At 0.8 s the bell may have floated, but only within 0.5 of x = 3.
        Assert.Equal(3, shaky.transform.position.x, 0.5);
        // The 1 s duration has not run out at 0.8 s; burst != null uses Unity's overloaded
        // equality, which reports a destroyed object as null.
        Assert.True(burst != null && sparks.gameObject.activeSelf);
        Run(0.4f);
        Assert.True(burst == null && !sparks.gameObject.activeSelf);
        Assert.Equal("shine", toggle.GetComponent<SpriteRenderer>().sprite.name);
        // The int third argument is a decimal precision, so at 1.2 s the bell must be back at 3 to
        // three places.
        Assert.Equal(3, shaky.transform.position.x, 3);
        // endTime is 2, so the hint must still be active at 1.2 s and off by 2.1 s.
        Assert.True(hint.gameObject.activeSelf);
        Run(0.9f);
        Assert.False(hint.gameObject.activeSelf);
        // By 2.1 s the toggle has gone from rest to shine and back, and its sound must be playing.
        Assert.Equal("rest", toggle.GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(toggle.GetComponent<AudioSource>().isPlaying);
        // The eye was hidden at 0.8 s; up to 21 more steps of 0.1 s are allowed for it to
        // reappear, and the loop stops as soon as it does.
        for (int i = 0; i < 21 && !eye.GetComponent<SpriteRenderer>().enabled; i++)
            Engine.Step(0.1f);
        Assert.True(eye.GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void OneKeptCopySurvivesReloadsAndParticlesPlayCopies()
    {
        // Three loads of Main Menu each make a music object; after one frame exactly one may
        // remain.
        for (int load = 0; load < 3; load++)
            Load(1, "Main Menu", () => Make<DontDestroyOnLoad>("music"));
        Engine.Step(0.1f);
        Assert.Single(Object.FindObjectsOfType<DontDestroyOnLoad>());

        Camera camera = Make<Camera>("Main Camera");
        particles_script particles = Make("particles", active: false).AddComponent<particles_script>();
        ParticleSystem stars = Make<ParticleSystem>("stars", 2, 2);
        // particle is a non-public instance field, so reflection fills it with one entry linking
        // Task_Complition to stars while the object is still inactive.
        typeof(particles_script).GetField("particle", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .SetValue(particles, new System.Collections.Generic.List<particleclass> { new particleclass { particles = stars, id = Particle_name.Task_Complition } });
        particles.gameObject.SetActive(true);
        Engine.Step(0.1f);
        // 0.5625 is 9/16, a portrait aspect; after MultiRezLandscape it must become 16/9.
        Assert.Equal(0.5625f, camera.aspect);
        particles.Play(Particle_name.Task_Complition);
        // The copy made by Play must sit at x = 0.
        Assert.Equal(0, GameObject.Find("stars(Clone)").transform.position.x);
        particles.PlayParticleAtPos(new Vector2(4, 1), Particle_name.Task_Complition);
        // Every ParticleSystem is counted minus one for stars itself, so two copies must exist:
        // one from Play and one from PlayParticleAtPos.
        Assert.Equal(2, Object.FindObjectsOfType<ParticleSystem>().Length - 1);
        stars.Play();
        // Stop acts on the registered system, so stars stops even though it was started directly.
        particles.Stop(Particle_name.Task_Complition);
        Assert.False(stars.isPlaying);
        Assert.Same(stars.gameObject, particles.ParticleRef(Particle_name.Task_Complition));
        Make<MultiRezLandscape>("landscape");
        Engine.Step(0.1f);
        Assert.Equal(1.7777778f, camera.aspect);
    }

    [Fact]
    public void HelpersSwitchButtonsDragsAndRenderersOnAndOff()
    {
        tk2dButton back = Make<tk2dButton>("back");
        back.gameObject.AddComponent<BoxCollider>();
        tk2dButton icon = Make<tk2dButton>("chosni icon"), basket = Make<tk2dButton>("toys basket");
        GameObject dialog = Make("dialog", active: false);
        dialog.AddComponent<BackButton>().backButton = back.gameObject;
        dialog.SetActive(true);
        Engine.Step(0.1f);
        // While the dialog holding BackButton is active, the back button, its collider and the
        // buttons named chosni icon and toys basket must all be off; deactivating the dialog turns
        // all of them on again.
        Assert.False(back.enabled || back.GetComponent<BoxCollider>().enabled || icon.enabled || basket.enabled);
        dialog.SetActive(false);
        Assert.True(back.enabled && back.GetComponent<BoxCollider>().enabled && icon.enabled && basket.enabled);

        ProjectManager.EnableDisableButtonFunctionality(back.gameObject, false);
        Assert.False(back.enabled || back.GetComponent<BoxCollider>().enabled);
        bottleDraging drag = Make<bottleDraging>("bottle");
        drag.gameObject.AddComponent<BoxCollider2D>();
        ProjectManager.EnableDisableDrag(drag.gameObject, false);
        // A null target must be accepted and must not undo the earlier disable.
        ProjectManager.EnableDisableDrag(null, true);
        Assert.False(drag.enabled || drag.GetComponent<BoxCollider2D>().enabled);
        GameObject face = Make<SpriteRenderer>("face").gameObject;
        face.AddComponent<MeshRenderer>();
        face.AddComponent<Animator>();
        ProjectManager.EnableDisableSpriteRenderer(face, false);
        ProjectManager.EnableDisableMeshRenderer(face, false);
        ProjectManager.EnableDisableAnimator(face, false);
        Assert.False(face.GetComponent<SpriteRenderer>().enabled || face.GetComponent<MeshRenderer>().enabled || face.GetComponent<Animator>().enabled);

        // With no RemoveAds key the check is false, and a stored 2 already counts as purchased.
        Assert.False(ProjectManager.isRemoveAdsPurchased());
        PlayerPrefs.SetInt("RemoveAds", 2);
        Assert.True(ProjectManager.isRemoveAdsPurchased());
    }
}
