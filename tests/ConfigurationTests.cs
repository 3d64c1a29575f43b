/*
 * Saves a client configuration into a fresh temporary directory, then checks the saved file and
 * the round trip through HabConfigrationManager. The proxy password must stay plain in memory, be
 * absent from the file's bytes, and come back plain on load. A file name that does not exist loads
 * as null rather than throwing.
 */
using System;
using System.IO;
using System.Text;
using DrameVia;
using Xunit;

namespace HAB.Tests
{
    public class ConfigurationTests
    {
        [Fact]
        public void SavedConfigurationLoadsBackWithProxyPasswordEncryptedOnDisk()
        {
            string dir = Path.Combine(Path.GetTempPath(), "habconf" + Guid.NewGuid().ToString("N"));
            var manager = new HabConfigrationManager();
            var conf = new ClientConfigration
            {
                ServiceUrl = "http://127.0.0.1:8080",
                AuthenticationType = 2,
                Cookie = "HABAUTH=abc",
                LoginUserName = "admin",
                ProxyPWD = "proxy-secret",
            };
            manager.SaveClientConfigration(conf, dir, "test.config");

            // Saving must not change the caller's object: only the copy written to disk is
            // encrypted.
            Assert.Equal("proxy-secret", conf.ProxyPWD);
            byte[] raw = File.ReadAllBytes(dir + @"\" + "test.config");
            // The test does not assume the file's encoding, so it looks for the password in both
            // the UTF-16 and the UTF-8 reading of the bytes.
            Assert.DoesNotContain("proxy-secret", Encoding.Unicode.GetString(raw) + Encoding.UTF8.GetString(raw));

            ClientConfigration loaded = manager.LoadClientConfigration(dir, "test.config");
            Assert.Equal("http://127.0.0.1:8080", loaded.ServiceUrl);
            Assert.Equal(2, loaded.AuthenticationType);
            Assert.Equal("HABAUTH=abc", loaded.Cookie);
            Assert.Equal("admin", loaded.LoginUserName);
            Assert.Equal("proxy-secret", loaded.ProxyPWD);
            Assert.Null(manager.LoadClientConfigration(dir, "missing.config"));
        }
    }
}
