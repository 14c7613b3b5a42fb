// Build step of the app: runs Debian's aapt over Resources/ (file names lowered, as Android wants)
// and turns its R.txt into the C# Resource class, mapping the names back to the case the code uses.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;

/// <summary>
/// MSBuild task that turns the files under Resources into the C# Resource class; when it returns
/// false, nothing is written to Designer.
/// </summary>
public class AaptResourceDesigner : Task
{
    [Required] public ITaskItem[] Resources { get; set; }
    [Required] public string Manifest { get; set; }
    [Required] public string FrameworkRes { get; set; }
    [Required] public string WorkDir { get; set; }
    [Required] public string Namespace { get; set; }
    [Required] public string Designer { get; set; }

    /// <summary>
    /// Maps aapt's R.txt type names to the nested class names written out; R.txt entries of any
    /// other type are left out.
    /// </summary>
    static readonly Dictionary<string, string> Classes = new Dictionary<string, string>
    {
        { "attr", "Attribute" }, { "drawable", "Drawable" }, { "id", "Id" }, { "layout", "Layout" },
        { "menu", "Menu" }, { "string", "String" }, { "style", "Style" }, { "color", "Color" },
        { "dimen", "Dimension" }, { "array", "Array" }, { "mipmap", "Mipmap" }
    };

    public override bool Execute()
    {
        var res = Path.Combine(WorkDir, "res");
        // Everything under WorkDir, the res copy included, is wiped first, so a resource removed
        // from the project leaves no old file or R.txt entry behind.
        if (Directory.Exists(WorkDir)) Directory.Delete(WorkDir, true);
        // The key is the folder plus the lowercased name, and the value is the name as written:
        // drawable/SampleUserPhoto.png gives "drawable/sampleuserphoto" → "SampleUserPhoto". A
        // later item with the same key overwrites the earlier one.
        var names = new Dictionary<string, string>();
        foreach (var item in Resources)
        {
            // Backslashes become slashes so that the Path calls below also split the item path on
            // a Unix host.
            var file = item.ItemSpec.Replace('\\', '/');
            var folder = Path.GetFileName(Path.GetDirectoryName(file));
            var name = Path.GetFileNameWithoutExtension(file);
            var lower = name.ToLowerInvariant();
            names[folder + "/" + lower] = name;
            var target = Path.Combine(res, folder, lower + Path.GetExtension(file));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            // Only in .xml files, drawable, layout and menu references are lowercased to match the
            // renamed files, e.g. "@drawable/SampleUserPhoto" → "@drawable/sampleuserphoto"; any
            // other file is copied unchanged.
            if (file.EndsWith(".xml"))
                File.WriteAllText(target, Regex.Replace(File.ReadAllText(file), "@(drawable|layout|menu)/\\w+", m => m.Value.ToLowerInvariant()));
            else
                File.Copy(file, target, true);
        }
        var aapt = new ProcessStartInfo("aapt", $"package -f -m -M \"{Manifest}\" -S \"{res}\" -I \"{FrameworkRes}\" -J \"{WorkDir}\" --output-text-symbols \"{WorkDir}\"")
        { RedirectStandardError = true, UseShellExecute = false };
        using (var p = Process.Start(aapt))
        {
            // Standard error is read to the end before waiting, so a full pipe cannot stall aapt
            // while this code waits for it to exit.
            var err = p.StandardError.ReadToEnd();
            p.WaitForExit();
            if (p.ExitCode != 0) { Log.LogError("aapt: " + err); return false; }
        }
        var types = new SortedDictionary<string, StringBuilder>();
        foreach (var line in File.ReadAllLines(Path.Combine(WorkDir, "R.txt")))
        {
            var parts = line.Split(' ');
            // Keeps only four-field "int <type> <name> <value>" lines of a mapped type; "int[]"
            // lines fail the checks.
            if (parts.Length != 4 || parts[0] != "int" || !Classes.TryGetValue(parts[1], out var cls)) continue;
            // Names missing from the map, such as ids declared inside XML, keep aapt's spelling.
            var name = names.TryGetValue(parts[1] + "/" + parts[2], out var original) ? original : parts[2];
            if (!types.TryGetValue(cls, out var sb)) types[cls] = sb = new StringBuilder();
            sb.AppendLine($"\t\t\tpublic const int {name} = {parts[3]};");
        }
        var cs = new StringBuilder();
        cs.AppendLine($"[assembly: Android.Runtime.ResourceDesigner(\"{Namespace}.Resource\", IsApplication = true)]");
        cs.AppendLine($"namespace {Namespace}\n{{\n\tpublic partial class Resource\n\t{{");
        foreach (var t in types)
            cs.AppendLine($"\t\tpublic partial class {t.Key}\n\t\t{{\n{t.Value}\t\t}}");
        cs.AppendLine("\t}\n}");
        File.WriteAllText(Designer, cs.ToString());
        return true;
    }
}
