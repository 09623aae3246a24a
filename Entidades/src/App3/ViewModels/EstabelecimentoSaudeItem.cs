namespace App3.ViewModels
{
    /// <summary>
    /// Health-unit list item: id, name and address line.
    /// </summary>
    public class EstabelecimentoSaudeItem
    {
        public int IdEstabelecimentoSaude { get; set; }

        public string NomeEstabelecimentoSaude { get; set; }

        public string EnderecoEstabelecimentoSaude { get; set; }
    }
}
