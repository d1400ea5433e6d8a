namespace RensaNix
{
    /// <summary>
    /// What the forms show of the product: its title and version, its support page and buy page.
    /// </summary>
    public class Product
    {
        public string pd_title { get; set; }
        public string pd_version { get; set; }
        public string pd_support { get; set; }
        public string pd_buyurl { get; set; }
    }
}
