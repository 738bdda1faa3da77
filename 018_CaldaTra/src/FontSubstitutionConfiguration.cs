/*
 * Fills the shared FontSubstitutionRegistry with three fixed family mappings, resolving their
 * target font files against one fonts folder. InitializeDefaultMappings runs under a lock and
 * returns early when it has already run for the same folder, compared ignoring case. Otherwise it
 * clears the registry and registers each mapping, or logs a warning and leaves the registry empty
 * if the folder is missing. ResetToDefaults uses the static flag and folder path to rebuild from
 * the last folder. The Register methods can also be called on their own, and each replaces any
 * mapping already held for its source family.
 */
using System;
using System.IO;
using System.Linq;

namespace CaldaTra
{
    /// <summary>
    /// Configuration helper for setting up font substitution mappings for business fonts.
    /// </summary>
    public static class FontSubstitutionConfiguration
    {
        /// <summary>
        /// Becomes true after any initialization attempt, even one that found no folder, so later
        /// calls for the same folder do nothing until ResetToDefaults clears it.
        /// </summary>
        private static bool _isInitialized = false;
        /// <summary>
        /// Serializes InitializeDefaultMappings and ResetToDefaults, so the clear-and-register
        /// sequence and the two fields change together.
        /// </summary>
        private static readonly object _initLock = new object();
        /// <summary>
        /// Folder used by the last initialization, null before the first call; ResetToDefaults
        /// passes it back, and a null there selects the default folder again.
        /// </summary>
        private static string _fontsDirectory;

        /// <summary>
        /// Initializes default business font mappings using fonts from the specified directory.
        /// </summary>
        /// <param name="fontsDirectory">Path to the fonts directory. Defaults to "fonts" subdirectory relative to base directory.</param>
        public static void InitializeDefaultMappings(string fontsDirectory = null)
        {
            // Only null selects the "fonts" folder under the application base directory; any other
            // value, an empty string included, is used as given.
            var directory = fontsDirectory ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fonts");

            lock (_initLock)
            {
                // A call for a different folder does not return here; it rebuilds every mapping
                // from that folder instead.
                if (_isInitialized && string.Equals(_fontsDirectory, directory, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                var registry = FontSubstitutionRegistry.Instance;
                // Clearing first makes a new folder replace the old mappings rather than merge
                // with them. It also removes mappings registered on the shared instance by other
                // code, along with the registry's name and style caches.
                registry.ClearMappings();
                // Set before the folder check, so a missing folder is not checked or logged again
                // on each call for the same path.
                _isInitialized = true;
                _fontsDirectory = directory;

                // Only the folder's existence is checked here; the individual font files are not.
                if (!Directory.Exists(directory))
                {
                    Serilog.Log.Warning("Font substitution is off: fonts folder {FontsDirectory} not found", directory);
                    return;
                }
                Serilog.Log.Information("Font substitution uses fonts from {FontsDirectory}", directory);

                // Register Myriad Pro → Source Sans Pro
                RegisterMyriadProMapping(registry, directory);

                // Register Atlas Grotesk → Inter
                RegisterAtlasGroteskMapping(registry, directory);

                // Register DaxPro → Fira Sans Condensed
                RegisterDaxProMapping(registry, directory);
            }
        }

        /// <summary>
        /// Registers Myriad Pro font substitution using Source Sans Pro with fonts from the specified path.
        /// </summary>
        /// <param name="registry">Font registry to register mapping with.</param>
        /// <param name="basePath">Directory path containing font files.</param>
        public static void RegisterMyriadProMapping(FontSubstitutionRegistry registry = null, string basePath = null)
        {
            // Without arguments the method uses the shared registry and the default "fonts"
            // folder, so it also works outside InitializeDefaultMappings.
            registry ??= FontSubstitutionRegistry.Instance;
            basePath ??= Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fonts");

            // Bold, ExtraBold and Black keys carry IsBold true and lighter weights carry false, so
            // an exact lookup needs matching flags. Otherwise GetFontFileForStyle picks the
            // nearest key. Example: a Normal request with IsBold true has no exact key; the
            // upright Normal entry scores 1 for the bold mismatch, while an entry whose weight
            // differs by at least one unit scores 10 or more. ExtraBold shares the Black files,
            // Medium the Regular ones, and Thin the ExtraLight ones.
            var myriadPro = new FontFamilyMapping("Myriad Pro", "Source Sans Pro")
                .WithBasePath(basePath)
                .WithDefault("SourceSansPro-Regular.ttf")
                .WithVariant(new FontStyle(IsBold: true, Weight: FontWeight.Black), "SourceSansPro-Black.ttf")
                .WithVariant(new FontStyle(IsBold: true, IsItalic: true, Weight: FontWeight.Black), "SourceSansPro-BlackItalic.ttf")
                .WithVariant(new FontStyle(IsBold: true, Weight: FontWeight.ExtraBold), "SourceSansPro-Black.ttf")
                .WithVariant(new FontStyle(IsBold: true, IsItalic: true, Weight: FontWeight.ExtraBold), "SourceSansPro-BlackItalic.ttf")
                .WithVariant(new FontStyle(IsBold: true, Weight: FontWeight.Bold), "SourceSansPro-Bold.ttf")
                .WithVariant(new FontStyle(IsBold: true, IsItalic: true, Weight: FontWeight.Bold), "SourceSansPro-BoldItalic.ttf")
                .WithVariant(new FontStyle(Weight: FontWeight.SemiBold), "SourceSansPro-SemiBold.ttf")
                .WithVariant(new FontStyle(IsItalic: true, Weight: FontWeight.SemiBold), "SourceSansPro-SemiBoldItalic.ttf")
                .WithVariant(new FontStyle(Weight: FontWeight.Medium), "SourceSansPro-Regular.ttf")
                .WithVariant(new FontStyle(IsItalic: true, Weight: FontWeight.Medium), "SourceSansPro-Italic.ttf")
                .WithVariant(new FontStyle(Weight: FontWeight.Normal), "SourceSansPro-Regular.ttf")
                .WithVariant(new FontStyle(IsItalic: true, Weight: FontWeight.Normal), "SourceSansPro-Italic.ttf")
                .WithVariant(new FontStyle(Weight: FontWeight.Light), "SourceSansPro-Light.ttf")
                .WithVariant(new FontStyle(IsItalic: true, Weight: FontWeight.Light), "SourceSansPro-LightItalic.ttf")
                .WithVariant(new FontStyle(Weight: FontWeight.ExtraLight), "SourceSansPro-ExtraLight.ttf")
                .WithVariant(new FontStyle(IsItalic: true, Weight: FontWeight.ExtraLight), "SourceSansPro-ExtraLightItalic.ttf")
                .WithVariant(new FontStyle(Weight: FontWeight.Thin), "SourceSansPro-ExtraLight.ttf")
                .WithVariant(new FontStyle(IsItalic: true, Weight: FontWeight.Thin), "SourceSansPro-ExtraLightItalic.ttf");

            // RegisterMapping keys by the source name with spaces, hyphens and underscores
            // removed, ignoring case, so "Myriad Pro" and "MyriadPro" resolve to this single
            // entry.
            registry.RegisterMapping(myriadPro);
        }

        /// <summary>
        /// Registers Atlas Grotesk font substitution using Inter with fonts from the specified path.
        /// </summary>
        /// <param name="registry">Font registry to register mapping with.</param>
        /// <param name="basePath">Directory path containing font files.</param>
        public static void RegisterAtlasGroteskMapping(FontSubstitutionRegistry registry = null, string basePath = null)
        {
            registry ??= FontSubstitutionRegistry.Instance;
            basePath ??= Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fonts");

            // Same layout as the Myriad Pro mapping, but here every weight and italic combination
            // has its own Inter file.
            var atlasGrotesk = new FontFamilyMapping("Atlas Grotesk", "Inter")
                .WithBasePath(basePath)
                .WithDefault("Inter-Regular.ttf")
                .WithVariant(new FontStyle(IsBold: true, Weight: FontWeight.Black), "Inter-Black.ttf")
                .WithVariant(new FontStyle(IsBold: true, IsItalic: true, Weight: FontWeight.Black), "Inter-BlackItalic.ttf")
                .WithVariant(new FontStyle(IsBold: true, Weight: FontWeight.ExtraBold), "Inter-ExtraBold.ttf")
                .WithVariant(new FontStyle(IsBold: true, IsItalic: true, Weight: FontWeight.ExtraBold), "Inter-ExtraBoldItalic.ttf")
                .WithVariant(new FontStyle(IsBold: true, Weight: FontWeight.Bold), "Inter-Bold.ttf")
                .WithVariant(new FontStyle(IsBold: true, IsItalic: true, Weight: FontWeight.Bold), "Inter-BoldItalic.ttf")
                .WithVariant(new FontStyle(Weight: FontWeight.SemiBold), "Inter-SemiBold.ttf")
                .WithVariant(new FontStyle(IsItalic: true, Weight: FontWeight.SemiBold), "Inter-SemiBoldItalic.ttf")
                .WithVariant(new FontStyle(Weight: FontWeight.Medium), "Inter-Medium.ttf")
                .WithVariant(new FontStyle(IsItalic: true, Weight: FontWeight.Medium), "Inter-MediumItalic.ttf")
                .WithVariant(new FontStyle(Weight: FontWeight.Normal), "Inter-Regular.ttf")
                .WithVariant(new FontStyle(IsItalic: true, Weight: FontWeight.Normal), "Inter-Italic.ttf")
                .WithVariant(new FontStyle(Weight: FontWeight.Light), "Inter-Light.ttf")
                .WithVariant(new FontStyle(IsItalic: true, Weight: FontWeight.Light), "Inter-LightItalic.ttf")
                .WithVariant(new FontStyle(Weight: FontWeight.ExtraLight), "Inter-ExtraLight.ttf")
                .WithVariant(new FontStyle(IsItalic: true, Weight: FontWeight.ExtraLight), "Inter-ExtraLightItalic.ttf")
                .WithVariant(new FontStyle(Weight: FontWeight.Thin), "Inter-Thin.ttf")
                .WithVariant(new FontStyle(IsItalic: true, Weight: FontWeight.Thin), "Inter-ThinItalic.ttf");

            registry.RegisterMapping(atlasGrotesk);
        }

        /// <summary>
        /// Registers DaxPro font substitution using Fira Sans Condensed with fonts from the specified path.
        /// </summary>
        /// <param name="registry">Font registry to register mapping with.</param>
        /// <param name="basePath">Directory path containing font files.</param>
        public static void RegisterDaxProMapping(FontSubstitutionRegistry registry = null, string basePath = null)
        {
            registry ??= FontSubstitutionRegistry.Instance;
            basePath ??= Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fonts");

            // Variants are listed from lightest to heaviest here, but order does not matter: each
            // call sets a dictionary entry keyed by the FontStyle record, which compares by value,
            // so only a repeated style would overwrite an earlier file.
            var daxPro = new FontFamilyMapping("DaxPro", "Fira Sans Condensed")
                .WithBasePath(basePath)
                .WithDefault("FiraSansCondensed-Regular.ttf")
                .WithVariant(new FontStyle(Weight: FontWeight.Thin), "FiraSansCondensed-Thin.ttf")
                .WithVariant(new FontStyle(IsItalic: true, Weight: FontWeight.Thin), "FiraSansCondensed-ThinItalic.ttf")
                .WithVariant(new FontStyle(Weight: FontWeight.ExtraLight), "FiraSansCondensed-ExtraLight.ttf")
                .WithVariant(new FontStyle(IsItalic: true, Weight: FontWeight.ExtraLight), "FiraSansCondensed-ExtraLightItalic.ttf")
                .WithVariant(new FontStyle(Weight: FontWeight.Light), "FiraSansCondensed-Light.ttf")
                .WithVariant(new FontStyle(IsItalic: true, Weight: FontWeight.Light), "FiraSansCondensed-LightItalic.ttf")
                .WithVariant(new FontStyle(Weight: FontWeight.Normal), "FiraSansCondensed-Regular.ttf")
                .WithVariant(new FontStyle(IsItalic: true, Weight: FontWeight.Normal), "FiraSansCondensed-Italic.ttf")
                .WithVariant(new FontStyle(Weight: FontWeight.Medium), "FiraSansCondensed-Medium.ttf")
                .WithVariant(new FontStyle(IsItalic: true, Weight: FontWeight.Medium), "FiraSansCondensed-MediumItalic.ttf")
                .WithVariant(new FontStyle(Weight: FontWeight.SemiBold), "FiraSansCondensed-SemiBold.ttf")
                .WithVariant(new FontStyle(IsItalic: true, Weight: FontWeight.SemiBold), "FiraSansCondensed-SemiBoldItalic.ttf")
                .WithVariant(new FontStyle(IsBold: true, Weight: FontWeight.Bold), "FiraSansCondensed-Bold.ttf")
                .WithVariant(new FontStyle(IsBold: true, IsItalic: true, Weight: FontWeight.Bold), "FiraSansCondensed-BoldItalic.ttf")
                .WithVariant(new FontStyle(IsBold: true, Weight: FontWeight.ExtraBold), "FiraSansCondensed-ExtraBold.ttf")
                .WithVariant(new FontStyle(IsBold: true, IsItalic: true, Weight: FontWeight.ExtraBold), "FiraSansCondensed-ExtraBoldItalic.ttf")
                .WithVariant(new FontStyle(IsBold: true, Weight: FontWeight.Black), "FiraSansCondensed-Black.ttf")
                .WithVariant(new FontStyle(IsBold: true, IsItalic: true, Weight: FontWeight.Black), "FiraSansCondensed-BlackItalic.ttf");

            registry.RegisterMapping(daxPro);
        }

        /// <summary>
        /// Clears all font substitution mappings and registers the default mappings again.
        /// </summary>
        public static void ResetToDefaults()
        {
            // InitializeDefaultMappings takes the same lock again on this thread, which C# lock
            // allows because it is reentrant.
            lock (_initLock)
            {
                var registry = FontSubstitutionRegistry.Instance;
                registry.ClearMappings();
                // Clearing the flag stops InitializeDefaultMappings from returning early, so
                // mappings are rebuilt even for an unchanged folder.
                _isInitialized = false;
                InitializeDefaultMappings(_fontsDirectory);
            }
        }
    }
}
