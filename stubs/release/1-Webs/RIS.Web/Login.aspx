<!DOCTYPE html>
<html>
<head><title>Login</title></head>
<body>
  <form id="form1" onsubmit="return false;">
    <input type="text" id="LoginUser_UserName" />
    <input type="password" id="LoginUser_Password" />
    <a id="LoginUser_LoginButton" href="#" onclick="document.title = 'Logged in'; return false;">Log in</a>
  </form>
</body>
</html>
