/*
 * Holds the account, login server and chosen role settings for role creation as public fields;
 * only the role name setter has any logic.
 */
using System;

//创建角色数据类
public class CreateRoleData
{
    public string account = string.Empty;

    private string roleNameInput = string.Empty;

    public string lastLogin = string.Empty;
    public string gwsip = string.Empty;
    public string gwsport = string.Empty;
    public string lastrandomname = string.Empty;
    public long roleid;
	public int roleLevel;
    public short roleSex = -1;
    public string roleName
    {
        get
        {
            return roleNameInput;
        }
        set
        {
            // Strips every trailing '|', so "Ann||" is stored as "Ann"; assigning null throws
            // NullReferenceException.
            roleNameInput = value.TrimEnd('|');
		}
    }
    public short roleProf = -1;
    public string roleModel = SkeletonType.MaleWarrior;
    public bool isSameName = false;
    public bool isValidName = true;

    public CreateRoleData()
    {
    }
}
