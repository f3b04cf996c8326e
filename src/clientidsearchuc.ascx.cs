/*
 * Pairs a group dropdown with a client-id text box and checks a client/group pair against a table
 * of mapped retail users. That table comes from UserManager on first use by any validation method
 * or by BindGroupId, and is then kept in a field for the life of the control instance. The lookups
 * filter it with DataTable.Select, first escaping apostrophes in the values. Set SelectReq and
 * UserGroupId before calling BindGroupId, which fills the dropdown with distinct group ids.
 * ValidateUCC does not use the cached table; it asks UserDetails, using connection strings from
 * the logged-in session user.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using LORVETRO;
using LORVETRO.TradingBL;
using LORVETRO.GenericBL;
using LORVETRO.IPOBL;

public partial class UserControls_ClientIdUC : BaseUC
{
    /// <summary>
    /// "Y" makes BindGroupId insert a leading "Select" item; any other value leaves it out.
    /// </summary>
    private string strSelectFlag = "Y"; //RFI2017-05 Multiple BO# enhancement
    /// <summary>
    /// Group id that BindGroupId preselects; empty means no preselection.
    /// </summary>
    private string strUserGroupId = string.Empty; //RFI2017-05 Multiple BO# enhancement
    /// <summary>
    /// Shared cache for all lookups below, so the mapped-user fetch runs at most once per control
    /// instance unless it returns null.
    /// </summary>
    private DataTable dtMappedUsers;
    #region Public Properties

    /// <summary>
    /// Common property to fetch Client Id
    /// </summary>
    public string ClientId { get { return txtAuto.Text.ToUpper(); } set { txtAuto.Text = value; } }

    /// <summary>
    /// Common porperty to fetch Group Id
    /// </summary>
    public string GroupId { get { return ddlGroupId.SelectedItem.Text.ToUpper(); } set { ddlGroupId.SelectedItem.Text = value; } }

    /// <summary>
    /// Common property to enable/disable User Id and Client Id
    /// </summary>
    public bool Enabled { set { txtAuto.Enabled = value; ddlGroupId.Enabled = value; } }

    /// <summary>
    /// Common property to hide User Id and Client id
    /// </summary>
    public bool Hide
    {
        set
        {
            // Style.Add overwrites any earlier display value, so setting Hide again flips
            // visibility.
            if (value)
                divAuto.Style.Add("display", "none");
            else
                divAuto.Style.Add("display", "block");
        }
    }

    /// <summary>
    /// An empty string is ignored; otherwise the dropdown gets the number and the text box the next
    /// one, e.g. "5" gives 5 and 6. Convert.ToInt16 throws on non-numeric text.
    /// </summary>
    public string tabindex { set { if (value.Length > 0) { ddlGroupId.TabIndex = Convert.ToInt16(value); txtAuto.TabIndex = Convert.ToInt16(ddlGroupId.TabIndex + 1); } } }

    /// <summary>
    /// Common property to Focus on to enter text
    /// </summary>
    public string TextFocus
    {
        // Only the exact value "Y" moves focus to the text box.
        set { if (value.Length > 0) { if (value == "Y") { txtAuto.Focus(); } } }
    }

    /// <summary>
    /// The value is written unchanged as the CSS width of a layout div, so it needs a unit such as
    /// "120px".
    /// </summary>
    public string SpaceGroupId { set { divGroupId.Style.Add("Width", value); } }
    public string SpaceUserId { set { divUserId.Style.Add("Width", value); } }
    public string SpaceBetween { set { divBetween.Style.Add("Width", value); } }

    public DropDownList GroupIdControl { get { return ddlGroupId; } }
    public TextBox ClientIdControl { get { return txtAuto; } }

    public System.Web.UI.Control ClientIdCaption { get { return tdClientId; } }

    #endregion

    #region [Events]

    /// <summary>
    /// No binding happens here; the host page must call BindGroupId.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e) { }

    #endregion

    #region Public Methods
    //RFI2017-05 Multiple BO# enhancement
    public string SelectReq { get { return strSelectFlag; } set { strSelectFlag = value; } }

    public string UserGroupId { get { return strUserGroupId; } set { strUserGroupId = value; } }

    public bool ValidateClientId(string strClientId, string strGroupId)
    {
        if (dtMappedUsers == null)
        {
          dtMappedUsers=  UserManager.GetAllMappedRetailUsers();
        }
        bool bRes;
        // Both columns must match exactly after escaping; any matching row makes the pair valid.
        DataRow[] dr = dtMappedUsers.Select("sLoginUserId ='" + EscapeFilterValue(strClientId) + "' and sLoginGroupId ='" + EscapeFilterValue(strGroupId) + "'");
        if (dr.Length > 0 && dr != null)
            bRes = true;
        else
            bRes = false;

        return bRes;
    }

    public bool ValidateClientIdInactive(string strClientId, string strGroupId)
    {
        if (dtMappedUsers == null)
        {
            dtMappedUsers=  UserManager.GetAllMappedRetailUsers();
        }
        bool bRes;
        // Same lookup as ValidateClientId, but only rows whose nStatus is 1 or 3 count.
        DataRow[] dr = dtMappedUsers.Select("sLoginUserId ='" + EscapeFilterValue(strClientId) + "' and sLoginGroupId ='" + EscapeFilterValue(strGroupId) + "' and nStatus IN (1,3)");
        if (dr.Length > 0 && dr != null)
            bRes = true;
        else
            bRes = false;

        return bRes;
    }

    /// <summary>
    /// Method to validate whether the client is allowed to access the given product or not
    /// </summary>
    /// <param name="strClientId"></param>
    /// <param name="strGroupId"></param>
    /// <param name="intProductId"></param>
    /// <returns>Boolean</returns>
    public bool ValidateProductAllowed(string strClientId, string strGroupId, int intProductId)
    {
        bool bRes;
        if (dtMappedUsers == null)
        {
            dtMappedUsers=  UserManager.GetAllMappedRetailUsers();
        }
        DataRow[] dr = dtMappedUsers.Select("sLoginUserId ='" + EscapeFilterValue(strClientId) + "' and sLoginGroupId ='" + EscapeFilterValue(strGroupId) + "'");
        if (dr.Length > 0 && dr != null)
        {
            // Bitwise AND of the stored mask with intProductId, using the first matching row only:
            // mask 5 with product 4 gives 4 (true), with product 2 gives 0 (false).
            if (Convert.ToBoolean(Convert.ToInt32(dr[0]["nProductAllowed"].ToString()) & intProductId))
                bRes = true;
            else
                bRes = false;
        }
        else
            bRes = false;

        return bRes;
    }

    /// <summary>
    /// Method to check whether the client is an ODIN user or not
    /// </summary>
    /// <param name="strClientId"></param>
    /// <param name="strGroupId"></param>
    /// <returns>Boolean</returns>
    public bool IsOdinUser(string strClientId, string strGroupId)
    {
        if (dtMappedUsers == null)
        {
            dtMappedUsers=  UserManager.GetAllMappedRetailUsers();
        }
        bool bRes;
        DataRow[] dr = dtMappedUsers.Select("sLoginUserId ='" + EscapeFilterValue(strClientId) + "' and sLoginGroupId ='" + EscapeFilterValue(strGroupId) + "'");
        if (dr.Length > 0 && dr != null)
        {
            // The stored text must parse as a boolean such as "True" or "False"; only the first
            // matching row is read.
            if (Convert.ToBoolean(dr[0]["bODINUser"].ToString()))
                bRes = true;
            else
                bRes = false;
        }
        else
            bRes = false;

        return bRes;
    }

    public bool ValidateUCC(string strClientId, string strGroupId)
    {
       

        bool bResult = false;
        GenericResponse userValidationResponse = new GenericResponse();

        // A blank or whitespace-only group id falls back to the dropdown's selected value.
        if (strGroupId.Trim().Length == 0)
        {
            strGroupId = this.ddlGroupId.SelectedValue;
        }

        // The object is built with the IPO connection string, but the lookup below is passed the
        // web-admin one.
        UserDetails userValidation = new UserDetails(LORVETRO.SessionManager.GetLoggedinUser.UserInfo.IPOWEBConString);
        userValidation.ClientId = strClientId;
        userValidation.GroupId = strGroupId;
        userValidationResponse = userValidation.GetClientUCCDetails(strClientId, strGroupId, LORVETRO.SessionManager.GetLoggedinUser.UserInfo.WEBADMINConString);
        // True only when the response, its dataset and its status are all present and true and the
        // first table has rows; every other case returns false.
        if (userValidationResponse != null && userValidationResponse.ResponseDataset != null)
        {
            if (userValidationResponse.ResponseStatus)
            {
                if (userValidationResponse.ResponseDataset.Tables[0].Rows.Count > 0)
                {
                    bResult = true;
                }
            }
            else
            {
                bResult = false;
            }
        }
        return bResult;
    }

    #endregion

    #region User Defined Methods

    public void BindGroupId()
    {
        if (dtMappedUsers == null)
        {
            dtMappedUsers = UserManager.GetAllMappedRetailUsers();
        }
        // ToTable(true, column) keeps one row per distinct group id, in view order.
        ddlGroupId.DataSource = dtMappedUsers.DefaultView.ToTable(true, "sLoginGroupId");
        ddlGroupId.DataTextField = "sLoginGroupId";
        // No DataValueField is set, so each item's value equals its group-id text, which is what
        // SelectedValue below matches.
        ddlGroupId.DataBind();
        if (strSelectFlag == "Y")
        {
            // The prompt has an empty value, so SelectedValue is empty while it is chosen.
            ddlGroupId.Items.Insert(0, new ListItem("Select", string.Empty));
        }
        if (strUserGroupId.Length > 0)
        {
            ddlGroupId.SelectedValue = strUserGroupId;
        }
    }

    public void ClearFields()
    {
        txtAuto.Text = string.Empty;
        // Only the selection is reset; the bound items stay.
        ddlGroupId.ClearSelection();
    }

    private static string EscapeFilterValue(string strValue)
    {
        // Doubling apostrophes keeps a value inside the filter's quotes: O'Neil becomes O''Neil.
        // Null becomes empty and so matches only empty column values.
        return strValue == null ? string.Empty : strValue.Replace("'", "''");
    }

    #endregion
    
}
