// Controls of ~/TesterMenu.ascx
public partial class TesterMenu
{
    protected global::SymeZa.WebControls.NormeLor NormeLor1;
}
