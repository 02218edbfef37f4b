namespace data_kasa{
/// <summary>
/// What a regular says when asked (AppData.customer_comment, by Customer.regular_commentId).
/// </summary>
public class CustomerComment{
	/// <summary>
	/// Talk pages separated by TAB; the table writes each TAB as the two characters \t.
	/// </summary>
	public string comment_;

	public CustomerComment(int no, string src){
		Load(no, src);
	}

	public void Load(int no, string src){
		comment_ = src.Replace("\\t", "\t");
	}
}
}
