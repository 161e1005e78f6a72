/*
 * QuametraCsvReader's parsing is checked on quoted fields, doubled quotes, empty cells, CRLF
 * endings and text that ends on a quote or a comma.
 */
using System.Collections.Generic;
using System.IO;
using Quametra;
using Xunit;

public class CsvTests
{
    /// <summary>
    /// The reader loads from a path, so the text goes to a temp file; each row the callback
    /// receives is copied into its own list.
    /// </summary>
    private static List<List<string>> Ler(string texto)
    {
        var linhas = new List<List<string>>();
        string arquivo = Path.GetTempFileName();
        File.WriteAllText(arquivo, texto);
        new QuametraCsvReader().LoadFromFile(arquivo, (i, linha) => linhas.Add(new List<string>(linha)));
        File.Delete(arquivo);
        return linhas;
    }

    [Fact]
    public void LeCamposComAspasCelulaVaziaECrlf()
    {
        // "\"\"fã\"\"" becomes "fã" in quotes, a quoted comma stays in the cell, and a quoted CRLF
        // comes back as "\n".
        var linhas = Ler("nome,fala,nivel\r\nEmmy,\"oi, \"\"fã\"\"\",\r\nSuu,\"duas\r\nlinhas\",3");

        Assert.Equal(3, linhas.Count);
        Assert.Equal(new[] { "nome", "fala", "nivel" }, linhas[0]);
        Assert.Equal(new[] { "Emmy", "oi, \"fã\"", "" }, linhas[1]);
        Assert.Equal(new[] { "Suu", "duas\nlinhas", "3" }, linhas[2]);
    }

    [Fact]
    public void AspaNoFimDoTextoFechaALinha()
    {
        var linhas = Ler("a,\"b\"");

        Assert.Single(linhas);
        Assert.Equal(new[] { "a", "b" }, linhas[0]);
    }

    [Fact]
    public void VirgulaNoFimDoTextoDeixaAUltimaCelulaVazia()
    {
        var linhas = Ler("a,b,");

        Assert.Single(linhas);
        Assert.Equal(new[] { "a", "b", "" }, linhas[0]);
    }
}
