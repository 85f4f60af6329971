// The page functions that the admin pages' code writes with RegisterStartupScript, and those
// that the menu tree of menumanage.aspx (DBGlabal.MenuForAllToMainManage) calls.
function atcionok() { alert("操作成功！"); }
function atcionno() { alert("操作失败！"); }
function datanone() { alert("暂无数据。"); }
function datantwo() { alert("没有找到这条数据。"); }
function uploaderror() { alert("图片上传失败，请选择图片文件（jpg、gif、png、bmp）。"); }
function loginno() { alert("用户名或密码错误！"); }
function articlesAddSucess() { alert("文章添加成功！"); }
function articlesAddError() { alert("文章添加失败！"); }
function articlespicAddSucess() { alert("图片文章添加成功！"); }
function articlespicAddError() { alert("图片文章添加失败！"); }
function lkinsaddsucess() { alert("友情链接添加成功！"); }
function linksupdatasucess() { alert("友情链接修改成功！"); }
function AtFrist() { alert("已经是第一个了。"); }
function menuaddsucessmsg() { alert("菜单添加成功！"); }

// shows or hides an element of the menu tree
function toggle(id) {
    var e = document.getElementById(id);
    e.style.display = e.style.display == "none" ? "" : "none";
}
function showrename(id) { toggle(id); }
function reurl(id) { toggle(id); }
function zhankai(id) { toggle(id.replace("zhankai", "ermenu")); }

// carries out a method of menuManagePro.aspx, which returns to menumanage.aspx
function menupro(methods, menuid, value) {
    if (window.event) { window.event.preventDefault(); }
    location.href = "menuManagePro.aspx?methods=" + methods + "&menuid=" + menuid +
        (value == null ? "" : "&value=" + encodeURIComponent(value));
}
function menuup(id) { menupro("menuup", id); }
function menudown(id) { menupro("menudown", id); }
function menudel(id) { if (confirm("确定删除这个菜单吗？")) { menupro("menudel", id); } }
function renamemethods(textid) { menupro("rename", textid.replace("renametext", ""), document.getElementById(textid).value); }
function reurlmethods(textid) { menupro("reurl", textid.replace("reurltext", ""), document.getElementById(textid).value); }
