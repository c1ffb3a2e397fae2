<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8"/>
  <xsl:template match="/勤務表">
    <html>
      <head>
        <meta charset="utf-8"/>
        <title>勤務表</title>
      </head>
      <body>
        <table border="1">
          <tr>
            <th>日</th><th>曜日</th><th>出勤</th><th>退勤</th><th>実働</th><th>残業</th><th>備考</th>
          </tr>
          <xsl:for-each select="勤務時間">
            <tr>
              <td><xsl:value-of select="日"/></td>
              <td><xsl:value-of select="曜日"/></td>
              <td><xsl:value-of select="出勤時間"/></td>
              <td><xsl:value-of select="退勤時間"/></td>
              <td><xsl:value-of select="実働時間"/></td>
              <td><xsl:value-of select="残業時間"/></td>
              <td><xsl:value-of select="備考"/></td>
            </tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
