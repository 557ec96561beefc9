/*
 * Checks that GetLink downloads a plist from a local HTTP server and copies its values into
 * PlayerPrefs, storing only the keys that match the configured resolution. A background task
 * answers every request with the same plist and records each request path, so the test can count
 * downloads and see which file name the account type maps to. The server's base URL reaches the
 * code through the WWW_BASE_URL environment variable, which is set before the component starts and
 * cleared in finally together with stopping the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class LinkTests : World
{
    [Fact]
    public void ThePlistIsFetchedFromTheLocalServerAndItsKeysStoredPerResolution()
    {
        List<string> keys = new List<string> { "CanshowPromotionIcons", "CanShowPromotionBanner" };
        // Each tuple is prefix, count and suffix, so the first expands to
        // PortraitBottomBanner1ImageUrl and PortraitBottomBanner2ImageUrl, and Image with 7 to
        // Image1Url through Image7Url.
        foreach (var links in new[] { ("PortraitBottomBanner", 2, "ImageUrl"), ("PortraitDialgueBanner", 2, "ImageUrl"), ("LandScapeBanner", 2, "ImageUrl"),
            ("Banner", 2, "StoreUrl"), ("Image", 7, "Url"), ("Dialog", 7, "BannerImageUrl"), ("Dialog", 7, "BannerStoreUrl") })
            keys.AddRange(Enumerable.Range(1, links.Item2).Select(i => links.Item1 + i + links.Item3));
        // Each value is the lower-cased key with a space on both sides; the asserts expect it
        // trimmed, for example Dialog7BannerStoreUrl stored as dialog7bannerstoreurl.
        byte[] plist = Encoding.UTF8.GetBytes("<plist><dict>\n<key>SwapBanners</key>\n<integer>2</integer>\n"
            + string.Concat(keys.Select(k => "<key>" + k + "</key>\n<string> " + k.ToLower() + " </string>\n")) + "</dict></plist>");
        // Binding to port 0 lets the OS pick a free port; the probe is stopped so HttpListener can
        // take that port.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        HttpListener server = new HttpListener();
        server.Prefixes.Add(address);
        server.Start();
        List<string> paths = new List<string>();
        Task.Run(async () =>
        {
            while (server.IsListening)
            {
                HttpListenerContext context = await server.GetContextAsync();
                paths.Add(context.Request.Url.AbsolutePath);
                await context.Response.OutputStream.WriteAsync(plist);
                context.Response.Close();
            }
        });
        Environment.SetEnvironmentVariable("WWW_BASE_URL", address);
        try
        {
            // Added inactive so AccountType is set before Unity runs its start-up code on
            // activation.
            GetLink link = Make("Check Links", active: false).AddComponent<GetLink>();
            link.AccountType = AccountName.TikTokIOS;
            link.gameObject.SetActive(true);
            // Waiting for the last Image key; afterwards exactly one request must have been made,
            // for the file name this account maps to.
            Fetch("Image7Url", "image7url");
            Assert.Equal("/account-a-ios.plist", paths.Single());
            Assert.Equal("2", PlayerPrefs.GetString("SwapBanners"));
            Assert.Equal("dialog7bannerstoreurl", PlayerPrefs.GetString("Dialog7BannerStoreUrl"));
            Assert.Equal("portraitdialguebanner2imageurl", PlayerPrefs.GetString("PortraitDialgueBanner2ImageUrl"));
            // Landscape keys are not stored before the resolution is switched, so this one reads
            // as empty.
            Assert.Equal("", PlayerPrefs.GetString("LandScapeBanner1ImageUrl"));

            // In Selection, scene index 2, ActiveThisInScene must remove its object; in Main Menu,
            // ActivateThisObject(true) starts a second download that now stores landscape keys.
            link.ResolutionTypeName = ResolutionType.LandScape;
            Load(2, "Selection", () => Make<ActiveThisInScene>("promotion"));
            Engine.Step(0.1f);
            Assert.Null(GameObject.Find("promotion"));
            Load(1, "Main Menu", () => Make<ActiveThisInScene>("promotion"));
            GameObject.Find("promotion").GetComponent<ActiveThisInScene>().ActivateThisObject(true);
            Fetch("LandScapeBanner1ImageUrl", "landscapebanner1imageurl");
            Assert.Equal(2, paths.Count);

            // Offline, activation must set both promotion flags to NO without downloading, and
            // values stored earlier, such as Image7Url, must be kept.
            Application.internetReachability = NetworkReachability.NotReachable;
            GameObject.Find("promotion").GetComponent<ActiveThisInScene>().ActivateThisObject(true);
            Assert.Equal("NO", PlayerPrefs.GetString("CanShowPromotionBanner"));
            Assert.Equal("NO", PlayerPrefs.GetString("CanshowPromotionIcons"));
            Assert.Equal("image7url", PlayerPrefs.GetString("Image7Url"));
        }
        finally
        {
            Environment.SetEnvironmentVariable("WWW_BASE_URL", null);
            server.Stop();
        }
    }

    // Frames go on until the download is done and the key stored, or five seconds have passed.
    static void Fetch(string key, string value)
    {
        // A missing key reads as empty, so the loop polls until the exact value appears; the real
        // sleep gives the server task time, which frames alone do not advance.
        for (int i = 0; i < 500 && PlayerPrefs.GetString(key) != value; i++)
        {
            Engine.Step(0.01f);
            System.Threading.Thread.Sleep(10);
        }
    }
}
