namespace BelveTro.UI
{
	/// <summary>
	/// Filtriranje: the beginnings of title and performer that the shown results must have; empty shows all.
	/// The same dialog as SearchKeywordsForm, under its own texts.
	/// </summary>
	public class FilterKeywordsForm : SearchKeywordsForm
	{
		public FilterKeywordsForm()
		{
			this.label1.Text = "Naziv počinje:";
			this.label2.Text = "Izvođač počinje:";
			this.cmdOK.Text = "Filtriraj";
			this.Name = "FilterKeywordsForm";
			this.Text = "Filtriranje";
		}
	}
}
