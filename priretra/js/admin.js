// Shared by the list pages: ticks every row's CheckBox1, and asks before deleting the ticked rows.
function SelectAll(checked) {
    var boxes = document.getElementsByTagName("input");
    for (var i = 0; i < boxes.length; i++) {
        if (boxes[i].type == "checkbox" && boxes[i].id.indexOf("CheckBox1") >= 0) {
            boxes[i].checked = checked;
        }
    }
}
function CheckSelect(flag, action) {
    var boxes = document.getElementsByTagName("input");
    for (var i = 0; i < boxes.length; i++) {
        if (boxes[i].type == "checkbox" && boxes[i].id.indexOf("CheckBox1") >= 0 && boxes[i].checked) {
            return confirm("确定要删除选中的记录吗？");
        }
    }
    alert("请先选择要删除的记录！");
    return false;
}
