using System;
using Microsoft.Extensions.Configuration;

namespace jalneLin.Filing.CommonLayer.Core.Utility
{
    /// <summary>
    /// Settings from appsettings.json beside the program, with environment variables over them.
    /// Keys are case-insensitive.
    /// </summary>
    public class Config
    {
        public static Config Instance { get; } = new Config();

        private readonly IConfiguration configuration = new ConfigurationBuilder()
            .SetBasePath(AppContext.BaseDirectory)
            .AddJsonFile("appsettings.json", optional: true)
            .AddEnvironmentVariables()
            .Build();

        public string GetAppSetting(string key)
        {
            return configuration[key];
        }
    }
}
