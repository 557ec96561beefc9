using UnityEngine;
using Xunit;

public class MenuTests : World
{
    [Fact]
    public void MainMenuPlaysTheLogoAndPlayLoadsTheSelection()
    {
        Engine.AddScene(2, "Selection", () => { });
        Camera camera = Make<Camera>("Main Camera");
        SoundManager sounds = Make<SoundManager>("SoundManager");
        AudioSource logo = Make<AudioSource>("logo");
        sounds.soundList.Add(new SoundClass { soundClip = logo, id = SoundName.logo });
        ParticleSystem particle = Make<ParticleSystem>("CompletionParticle");
        particle.gameObject.AddComponent<CompletionParticle>();
        MainMenuButtons menu = Make<MainMenuButtons>("Menu");
        Run(1.9f);
        Assert.Equal(1.7777778f, camera.aspect, 4);
        Assert.False(logo.isPlaying);
        Run(0.2f);
        Assert.True(logo.isPlaying);
        logo.Stop();
        Run(11.8f);
        Assert.False(logo.isPlaying);
        Run(0.2f);
        Assert.True(logo.isPlaying);

        menu.Play();
        Assert.True(particle.isPlaying);
        Run(0.9f);
        Assert.Equal(-1, Application.loadedLevel);
        Run(0.2f);
        Assert.Equal("Selection", Application.loadedLevelName);

        menu.PrivacyPolicy();
        menu.SendMessage("GoingToStore");
        Assert.Equal(new[] { "https://studio.example/privacy-policy", "market://details?id=com.example.iceskating.ballerina" }, Application.openedURLs);
    }
}
